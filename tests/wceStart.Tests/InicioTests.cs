/*
 * Tests the program's start-up: the whole entry point with and without "-Debug", one failing
 * start-up step, and the loading of the configuration file into the Varglo fields. Each test
 * writes its own ini text to Entorno.Ini. It then runs the program through Arrancar, calls
 * InicializaAplic on a fresh frmPpal, or calls Entorno.Cargar, and checks the files, registry
 * values, fields and dialog texts that result. Arrancar reads the menu's controls through
 * Entorno.Campo from a timer tick on the same thread. The tick waits until the background picture
 * is enabled, then closes the form so the entry point can return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace wceStart.Tests
{
    public class InicioTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Entorno.Preparar runs once before each
        /// test.
        /// </summary>
        public InicioTests()
        {
            Entorno.Preparar();
        }

        /// <summary>
        /// Program.Main with these arguments, until the menu has done its start-up work; then the
        /// menu's strip as it stood, and what the dialogs said.
        /// </summary>
        private static Dictionary<string, object> Arrancar(string[] psArgumentos, out List<string> textos)
        {
            Dictionary<string, object> menu = new Dictionary<string, object>();
            // A separate local is needed because C# does not let a lambda assign an out parameter;
            // the value is copied into textos after EnHilo returns.
            List<string> dichos = null;
            Entorno.EnHilo(() =>
            {
                using (Respuestas respuestas = new Respuestas())
                using (Timer timer = new Timer())
                {
                    // A 30-second limit stops the tick waiting forever on a menu whose picture
                    // never becomes enabled.
                    DateTime limite = DateTime.Now.AddSeconds(30);
                    timer.Interval = 200;
                    timer.Tick += delegate
                    {
                        frmPpal f = Application.OpenForms.OfType<frmPpal>().FirstOrDefault();
                        // && binds tighter than ||, so a missing form always means wait. Once the
                        // form exists, the tick waits only while pcFondo is disabled and the limit
                        // has not passed; after the limit, it reads the controls anyway.
                        if (f == null || !((PictureBox)Entorno.Campo(f, "pcFondo")).Enabled && DateTime.Now < limite) return;
                        // Stopping first keeps a later tick from reading the form while it closes.
                        timer.Stop();
                        menu["laFecha"] = ((Label)Entorno.Campo(f, "laFecha")).Text;
                        menu["laHora"] = ((Label)Entorno.Campo(f, "laHora")).Visible;
                        menu["pcFondo"] = ((PictureBox)Entorno.Campo(f, "pcFondo")).Image != null;
                        menu["pbBattery"] = ((OpenNETCF.Windows.Forms.ProgressBar2)Entorno.Campo(f, "pbBattery")).Value;
                        // Copy count from the form's Funciones instance; the first test expects 1
                        // after placing one file in the backup folder.
                        menu["iCopiados"] = ((Funciones)Entorno.Campo(f, "clsFun")).iCopiados;
                        f.Close();
                    };
                    timer.Start();
                    // Main is invoked by reflection with the argument array as its one parameter;
                    // the timer's ticks are handled inside the message loop the program runs on
                    // this thread.
                    typeof(frmPpal).Assembly.EntryPoint.Invoke(null, new object[] { psArgumentos });
                    // Read inside the using block, before Respuestas is disposed.
                    dichos = respuestas.Textos;
                }
            });
            textos = dichos;
            return menu;
        }

        [Fact]
        public void ElInicioSinArgumentosArrancaExplorerRestauraElBackupYMuestraElMenu()
        {
            // Registers explorer.exe so Entorno.Corrio can later say whether start-up launched it.
            Entorno.Programa("explorer.exe");
            string sBackup = Path.Combine(Entorno.Raiz, "inicio");
            // One file in a subfolder of the backup folder; restoring should recreate it as
            // /wceStartPrueba/inicio.txt at the root.
            Directory.CreateDirectory(Path.Combine(sBackup, "wceStartPrueba"));
            File.WriteAllText(Path.Combine(sBackup, "wceStartPrueba", "inicio.txt"), "inicio");
            // An ini holding only the DIRBACKUP key, pointing at the folder above.
            File.WriteAllText(Entorno.Ini, "[DIRBACKUP]\r\n" + sBackup + "\r\n");
            try
            {
                List<string> textos;
                Dictionary<string, object> menu = Arrancar(new string[0], out textos);

                Assert.True(Entorno.Corrio("explorer.exe"));
                Assert.Equal("inicio", File.ReadAllText("/wceStartPrueba/inicio.txt"));
                Assert.Equal(1, menu["iCopiados"]);
                // Start-up is expected to write locale 1034 both as DefaultLCID under nls and as
                // LCID under nls\overrides.
                Assert.Equal(1034, Registry.LocalMachine.OpenSubKey(@"nls").GetValue("DefaultLCID"));
                Assert.Equal(1034, Registry.LocalMachine.OpenSubKey(@"nls\overrides").GetValue("LCID"));
                Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), menu["laFecha"]);
                Assert.Equal(true, menu["laHora"]);
                Assert.Equal(true, menu["pcFondo"]);
                // 75 is the level MenuTests puts back with Entorno.Pila after changing it.
                Assert.Equal(75, menu["pbBattery"]);
                Assert.Empty(textos);
            }
            finally
            {
                // Removes the restored folder even when an assertion fails.
                Directory.Delete("/wceStartPrueba", true);
            }
        }

        [Fact]
        public void UnPasoDelInicioQueFallaSeAvisa()
        {
            // Records whether the folder existed so that cleanup deletes it only if this test
            // created it.
            bool bCreada = !Directory.Exists("/ResidentFlash");
            Directory.CreateDirectory("/ResidentFlash");
            File.WriteAllText("/ResidentFlash/chgReg.gst", "");
            // Mode 555 leaves the folder readable but not writable, so a start-up step that writes
            // the empty chgReg.gst there fails.
            Entorno.Modo("555", "/ResidentFlash");
            File.WriteAllText(Entorno.Ini, "[DIRBACKUP]\r\n" + Path.Combine(Entorno.Raiz, "sinBackup") + "\r\n");
            try
            {
                Entorno.EnHilo(() => Entorno.SinPermisos(() =>
                {
                    Varglo.bVieneReset = true;
                    frmPpal menu = new frmPpal();
                    using (Respuestas respuestas = new Respuestas())
                    {
                        Entorno.Llamar(menu, "InicializaAplic");
                        // Exactly one dialog, and its text must name the file whose step failed.
                        Assert.Contains("chgReg.gst", Assert.Single(respuestas.Textos));
                    }
                    menu.Dispose();
                }));
            }
            finally
            {
                // Write permission comes back first, because a file cannot be deleted from a
                // folder without it.
                Entorno.Modo("755", "/ResidentFlash");
                File.Delete("/ResidentFlash/chgReg.gst");
                if (bCreada) Directory.Delete("/ResidentFlash", true);
                // Puts the My Documents shell folder back to \My Documents, whatever the start-up
                // steps wrote there.
                Registry.LocalMachine.OpenSubKey(@"System\Explorer\Shell Folders", true).SetValue("My Documents", @"\My Documents");
            }
        }

        [Fact]
        public void ConDebugAvisaYMuestraElMenuSinExplorerNiRestaurar()
        {
            Entorno.Programa("explorer.exe");
            // Uses the full project ini, so no key is missing.
            File.WriteAllText(Entorno.Ini, Entorno.IniDelProyecto());

            List<string> textos;
            Dictionary<string, object> menu = Arrancar(new[] { "-Debug" }, out textos);

            // With -Debug, the only dialog is the debug notice.
            Assert.Equal(new[] { "GStart: Modo Debug" }, textos);
            Assert.True(Varglo.bDebug);
            Assert.False(Varglo.bVieneReset);
            // No restore ran, and explorer.exe was not started (checked below), yet the background
            // picture still loaded.
            Assert.Equal(0, menu["iCopiados"]);
            Assert.Equal(true, menu["pcFondo"]);
            Assert.False(Entorno.Corrio("explorer.exe"));
        }

        [Fact]
        public void CadaClaveLlegaASuCampoYLasQueFaltanSeAnaden()
        {
            // Covers a comment line, a blank line, a value starting with '#', and a name padded
            // with spaces; the other keys are left out.
            File.WriteAllText(Entorno.Ini, string.Join("\r\n",
                "#Ruta del GPS", "[SELRERA_GPS]", @"\SDMMC\gps.exe", "", "[TOMTOM_GPS]", @"\SDMMC\tomtom.exe",
                "[SELRERASOFT]", "soft", "[SELRERAVIDEO]", "video", "[SELRERAAUDIO]", "audio", "[SELRERAFOTO]", "foto",
                "[SELRERACALC]", "calc", "[SELRERABREAKOUT]", "breakout", "[SELRERABUBBLES]", "bubbles",
                "[APLICACION1]", @"#\SDMMC\aplic1.exe", "[NOMAPLIC1]", "  Mapa  ") + "\r\n");

            Entorno.Cargar();

            Assert.Equal(@"\SDMMC\gps.exe", Varglo.sGartatoGPS);
            Assert.Equal(@"\SDMMC\tomtom.exe", Varglo.sTomtomGPS);
            Assert.Equal(new[] { "soft", "video", "audio", "foto", "calc", "breakout", "bubbles" },
                new[] { Varglo.sSelreraSoft, Varglo.sSelreraVideo, Varglo.sSelreraAudio, Varglo.sSelreraFoto, Varglo.sSelreraCalc, Varglo.sSelreraBreakout, Varglo.sSelreraBubbles });
            // A value commented out with '#' loads as empty, and padding around a value is
            // trimmed.
            Assert.Equal("", Varglo.sAplic1);
            Assert.Equal("Mapa", Varglo.sNomAplic1);
            string sTexto = File.ReadAllText(Entorno.Ini);
            // Missing keys are appended with commented-out defaults, such as the icon of
            // application 5 and the backup folder.
            Assert.Contains("#Imagen de la aplicacion externa 5\r\n[ICOAPLIC5]\r\n#\\SDMMC\\imgAplic5.jpg", sTexto);
            Assert.Contains("[DIRBACKUP]\r\n#\\SDMMC\\GSBackup", sTexto);

            // Second pass over the file just written. Now every key is present: commented ones
            // load as "" and the appended Solitaire path loads as given. Nothing is appended
            // twice, so the text stays equal to sTexto.
            Entorno.Preparar();
            Entorno.Cargar();

            Assert.Equal(@"\ResidentFlash\Solitaire.exe", Varglo.sSolitario);
            Assert.Equal("", Varglo.sDirBackup);
            Assert.Equal("", Varglo.sIcoAplic1);
            Assert.Equal(sTexto, File.ReadAllText(Entorno.Ini));
        }

        [Fact]
        public void ElFicheroDelProyectoLlevaTodasLasClaves()
        {
            string sTexto = Entorno.IniDelProyecto();
            File.WriteAllText(Entorno.Ini, sTexto);

            Entorno.Cargar();

            // Any public static string field still equal to "NULL" after loading fails, with the
            // field name as the message.
            foreach (FieldInfo campo in typeof(Varglo).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (campo.FieldType == typeof(string)) Assert.True((string)campo.GetValue(null) != "NULL", campo.Name);
            Assert.Equal(@"\SDMMC\GSBackup", Varglo.sDirBackup);
            // An unchanged file shows that Cargar added no keys to the project ini.
            Assert.Equal(sTexto, File.ReadAllText(Entorno.Ini));
        }
    }
}
