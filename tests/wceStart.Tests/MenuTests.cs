/*
 * Tests the menus' touch zones and the battery and date strip. Most tests build a menu on
 * Entorno.EnHilo and pick a page by setting Varglo.Activo. They tap a point from the Entorno.X and
 * Entorno.Y grids through Entorno.Tocar. They then check the resulting page, the background image,
 * which registered program Entorno.Corrio reports as run, and the dialog texts Respuestas records.
 * The constructor resets the environment and writes the project ini before each test. Taps that
 * close the menu go through TocarEnElMenu, which runs the menu in its own message loop and gives
 * up after a time limit.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;
using Xunit;

namespace wceStart.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// The tests index X with 0 to 2 and Y with 0 and 1, so every zone is a cell of a
        /// three-column, two-row grid.
        /// </summary>
        private static readonly int[] X = Entorno.X;
        private static readonly int[] Y = Entorno.Y;

        public MenuTests()
        {
            Entorno.Preparar();
            File.WriteAllText(Entorno.Ini, Entorno.IniDelProyecto());
        }

        [Fact]
        public void LaFranjaSeRefrescaCadaSegundoYElColorSigueLaCarga()
        {
            Entorno.EnHilo(() =>
            {
                // frmMsg and frmVolumen both carry pbBattery, laFecha and a fechaHora method, so
                // the same checks run on each.
                foreach (Form f in new Form[] { new frmMsg("Uno", false), new frmVolumen() })
                {
                    ProgressBar2 pbBattery = (ProgressBar2)Entorno.Campo(f, "pbBattery");
                    // cargar sets the battery state and calls fechaHora directly, so each colour
                    // is checked without waiting for a timer tick.
                    Action<int, string> cargar = (iCapacidad, sEstado) =>
                    {
                        Entorno.Pila(iCapacidad, sEstado);
                        Entorno.Llamar(f, "fechaHora");
                    };

                    Entorno.Pila(20, "Discharging");
                    // Pumping messages for 1.3 seconds lets the form's own once-a-second refresh
                    // run at least once and pick up the 20% set above.
                    DateTime fin = DateTime.Now.AddMilliseconds(1300);
                    while (DateTime.Now < fin) Application.DoEvents();
                    Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), ((Label)Entorno.Campo(f, "laFecha")).Text);
                    Assert.Equal(20, pbBattery.Value);
                    Assert.Equal(Color.Gold, pbBattery.BarColor);
                    // Colour rules shown here: 20% discharging gives Gold, charging at 50% or
                    // discharging at 50% gives SpringGreen, 3% discharging gives Red, and Full at
                    // 90% gives CornflowerBlue.
                    cargar(50, "Charging");
                    Assert.Equal(Color.SpringGreen, pbBattery.BarColor);
                    cargar(50, "Discharging");
                    Assert.Equal(Color.SpringGreen, pbBattery.BarColor);
                    cargar(3, "Discharging");
                    Assert.Equal(Color.Red, pbBattery.BarColor);
                    cargar(90, "Full");
                    Assert.Equal(90, pbBattery.Value);
                    Assert.Equal(Color.CornflowerBlue, pbBattery.BarColor);
                    f.Dispose();
                }
                // Restores the 75% discharging state that other tests expect.
                Entorno.Pila(75, "Discharging");
            });
        }

        [Fact]
        public void LasZonasDeAbajoCambianDePaginaYLaDerechaVuelve()
        {
            Entorno.EnHilo(() =>
            {
                frmPpal menu = Entorno.Menu();
                // Each step taps column Item1 on row Y[1] and expects page Item2. From the first
                // result, Media, column 1 moves forward (Media to Juegos, Principal to Config,
                // Config to Sistem) and column 2 moves back (Juegos to Media, Media to Principal,
                // Sistem to Config).
                var pasos = new[]
                {
                    Tuple.Create(0, Constantes.Activo.Media), Tuple.Create(1, Constantes.Activo.Juegos),
                    Tuple.Create(2, Constantes.Activo.Media), Tuple.Create(2, Constantes.Activo.Principal),
                    Tuple.Create(1, Constantes.Activo.Config), Tuple.Create(1, Constantes.Activo.Sistem),
                    Tuple.Create(2, Constantes.Activo.Config), Tuple.Create(2, Constantes.Activo.Principal)
                };
                foreach (var paso in pasos)
                {
                    Image anterior = ((PictureBox)Entorno.Campo(menu, "pcFondo")).Image;
                    Entorno.Tocar(menu, X[paso.Item1], Y[1]);
                    Assert.Equal(paso.Item2, Varglo.Activo);
                    // Every page change must put a new image object in the background.
                    Assert.NotSame(anterior, ((PictureBox)Entorno.Campo(menu, "pcFondo")).Image);
                }
                menu.Dispose();
            });
        }

        [Fact]
        public void CadaZonaArrancaElProgramaQueNombraGStartIni()
        {
            // Each tuple holds the page, column, row and the program the zone should start.
            var zonas = new[]
            {
                Tuple.Create(Constantes.Activo.Principal, 0, 0, "gps"), Tuple.Create(Constantes.Activo.Principal, 1, 0, "tomtom"),
                Tuple.Create(Constantes.Activo.Media, 0, 0, "video"), Tuple.Create(Constantes.Activo.Media, 1, 0, "audio"),
                Tuple.Create(Constantes.Activo.Media, 2, 0, "foto"), Tuple.Create(Constantes.Activo.Media, 0, 1, "calc"),
                Tuple.Create(Constantes.Activo.Juegos, 0, 0, "bubbles"), Tuple.Create(Constantes.Activo.Juegos, 1, 0, "breakout"),
                Tuple.Create(Constantes.Activo.Juegos, 2, 0, "solitario")
            };
            Entorno.EnHilo(() =>
            {
                frmPpal menu = Entorno.Menu();
                // Each path points at a separately registered program, so Corrio can tell which
                // one a tap started.
                Varglo.sGartatoGPS = Entorno.Programa("gps");
                Varglo.sTomtomGPS = Entorno.Programa("tomtom");
                Varglo.sSelreraVideo = Entorno.Programa("video");
                Varglo.sSelreraAudio = Entorno.Programa("audio");
                Varglo.sSelreraFoto = Entorno.Programa("foto");
                Varglo.sSelreraCalc = Entorno.Programa("calc");
                Varglo.sSelreraBubbles = Entorno.Programa("bubbles");
                Varglo.sSelreraBreakout = Entorno.Programa("breakout");
                Varglo.sSolitario = Entorno.Programa("solitario");
                foreach (var zona in zonas)
                {
                    // The page is set directly, so each tap depends only on its own zone.
                    Varglo.Activo = zona.Item1;
                    Entorno.Tocar(menu, X[zona.Item2], Y[zona.Item3]);
                    Assert.True(Entorno.Corrio(zona.Item4), zona.Item4);
                }
                menu.Dispose();
            });
        }

        [Fact]
        public void UnaRutaEnBlancoNoHaceNadaYUnaQueNoArrancaAvisa()
        {
            Entorno.EnHilo(() =>
            {
                frmPpal menu = Entorno.Menu();
                Varglo.Activo = Constantes.Activo.Media;
                using (Respuestas respuestas = new Respuestas())
                {
                    // A path of spaces only must raise no dialog; a path that does not exist
                    // raises one. The single expected text proves the blank path said nothing.
                    Varglo.sSelreraVideo = "  ";
                    Entorno.Tocar(menu, X[0], Y[0]);
                    Varglo.sSelreraVideo = @"\SDMMC\NoExiste\video.exe";
                    Entorno.Tocar(menu, X[0], Y[0]);
                    Assert.Equal(new[] { @"Imposible acceder a \SDMMC\NoExiste\video.exe" }, respuestas.Textos);
                }
                menu.Dispose();
            });
        }

        /// <summary>
        /// The menu in its own message loop, with a tap once its start-up work is done; true when
        /// the menu closed by itself.
        /// </summary>
        private static bool TocarEnElMenu(Constantes.Activo pagina, int x, int y, params string[] psRespuestas)
        {
            // Stays true unless the limit timer fires. That timer starts only after the tap, and
            // it fires only if the menu is still open 1.5 seconds later.
            bool bSeCerro = true;
            Entorno.EnHilo(() =>
            {
                frmPpal menu = new frmPpal();
                // psRespuestas are passed to Respuestas as the answers for dialogs, such as "No"
                // or "Si" below.
                using (Respuestas respuestas = new Respuestas(psRespuestas))
                using (Timer tocar = new Timer())
                using (Timer limite = new Timer())
                {
                    tocar.Interval = 200;
                    tocar.Tick += delegate
                    {
                        // Waits until the background picture is enabled, the sign that start-up
                        // work is done.
                        if (!((PictureBox)Entorno.Campo(menu, "pcFondo")).Enabled) return;
                        tocar.Stop();
                        Varglo.Activo = pagina;
                        Entorno.Tocar(menu, x, y);
                        limite.Start();
                    };
                    limite.Interval = 1500;
                    // Closing the menu from here ends Application.Run, so the thread still
                    // finishes when a tap does not close the menu.
                    limite.Tick += delegate { limite.Stop(); bSeCerro = false; menu.Close(); };
                    tocar.Start();
                    Application.Run(menu);
                }
            });
            return bSeCerro;
        }

        [Fact]
        public void PdaCierraElMenu()
        {
            // Column 2, row 0 of the main page closes the menu.
            Assert.True(TocarEnElMenu(Constantes.Activo.Principal, X[2], Y[0]));
        }

        [Fact]
        public void UtilidadesGpsPreguntaYSoloConSiArrancaYCierra()
        {
            bool bCreada = !Directory.Exists("/ResidentFlash");
            Directory.CreateDirectory("/ResidentFlash");
            // The zone runs FShell_Nav.exe from /ResidentFlash, so a registered copy is placed
            // there; true overwrites any earlier copy.
            File.Copy(Entorno.Programa("FShell_Nav.exe"), "/ResidentFlash/FShell_Nav.exe", true);
            try
            {
                // With "No", the menu stays open until the limit and nothing runs; with "Si", the
                // program starts and the menu closes.
                Assert.False(TocarEnElMenu(Constantes.Activo.Sistem, X[0], Y[0], "No"));
                Assert.False(Entorno.Corrio("FShell_Nav.exe"));
                Assert.True(TocarEnElMenu(Constantes.Activo.Sistem, X[0], Y[0], "Si"));
                Assert.True(Entorno.Corrio("FShell_Nav.exe"));
            }
            finally
            {
                File.Delete("/ResidentFlash/FShell_Nav.exe");
                if (bCreada) Directory.Delete("/ResidentFlash", true);
            }
        }

        [Fact]
        public void AcercaDeMuestraVersionFechaYWeb()
        {
            Entorno.EnHilo(() =>
            {
                frmPpal menu = Entorno.Menu();
                Varglo.Activo = Constantes.Activo.Sistem;
                using (Respuestas respuestas = new Respuestas())
                {
                    Entorno.Tocar(menu, X[1], Y[1]);
                    Constantes clsCon = new Constantes();
                    Assert.Single(respuestas.Textos);
                    // The notice starts with version, date and web address joined by "\n\r".
                    Assert.StartsWith(clsCon.sVersion + "\n\r" + clsCon.sFechaVersion + "\n\r" + clsCon.sWeb, respuestas.Textos[0]);
                }
                menu.Dispose();
            });
        }

        [Fact]
        public void BrilloCalibracionYZonaHorariaAvisanYAbrenElPanelDeControl()
        {
            Entorno.Programa("control.exe");
            Entorno.EnHilo(() =>
            {
                frmPpal menu = Entorno.Menu();
                Varglo.Activo = Constantes.Activo.Config;
                // Each tuple holds a Config zone's column, row and a text the notice must contain
                // before control.exe runs.
                foreach (var zona in new[] { Tuple.Create(1, 0, "Backlight Control"), Tuple.Create(2, 0, "Stylus"), Tuple.Create(0, 1, "Date/Time") })
                {
                    using (Respuestas respuestas = new Respuestas())
                    {
                        Entorno.Tocar(menu, X[zona.Item1], Y[zona.Item2]);
                        Assert.Contains(zona.Item3, Assert.Single(respuestas.Textos));
                    }
                    Assert.True(Entorno.Corrio("control.exe"), zona.Item3);
                }
                menu.Dispose();
            });
        }

        [Fact]
        public void OtrasAplicacionesMuestraSusNombresArrancaLaPrimeraYVuelve()
        {
            // A 4-by-4 bitmap serves as the first application's icon. The second application's
            // icon path does not exist, so its picture is expected to stay null rather than fail.
            string sImagen = Path.Combine(Entorno.Raiz, "aplic1.png");
            new Bitmap(4, 4).Save(sImagen);
            Varglo.sAplic1 = Entorno.Programa("aplic1");
            Varglo.sNomAplic1 = "Mapa";
            Varglo.sIcoAplic1 = sImagen;
            Varglo.sNomAplic2 = "Radio";
            Varglo.sIcoAplic2 = Path.Combine(Entorno.Raiz, "noexiste.png");
            Entorno.EnHilo(() =>
            {
                frmOtros otros = new frmOtros();
                // IniciaOtros fills the names and icons before any check or tap.
                otros.IniciaOtros();
                Assert.Equal("Mapa", ((Label)Entorno.Campo(otros, "laAplic1")).Text);
                Assert.Equal("Radio", ((Label)Entorno.Campo(otros, "laAplic2")).Text);
                Assert.NotNull(((PictureBox)Entorno.Campo(otros, "picAplic1")).Image);
                Assert.Null(((PictureBox)Entorno.Campo(otros, "picAplic2")).Image);

                Entorno.Tocar(otros, X[0], Y[0]);
                Assert.True(Entorno.Corrio("aplic1"));

                // The tap has to come from inside ShowDialog's modal loop, so a timer fires it 200
                // ms after the dialog opens. Column 2, row 1 must close the dialog with Cancel.
                using (Timer volver = new Timer())
                {
                    volver.Interval = 200;
                    volver.Tick += delegate { volver.Stop(); Entorno.Tocar(otros, X[2], Y[1]); };
                    volver.Start();
                    Assert.Equal(DialogResult.Cancel, otros.ShowDialog());
                }
                otros.Dispose();
            });
        }
    }
}
