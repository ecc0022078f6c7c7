/*
 * Tests the volume page and the My Documents setting. The volume page is stepped by taps on its
 * zones, and the progress bar follows each step. The My Documents registry value is switched
 * between \My Documents and \SDMMC and back. Both tests run inside Entorno.EnHilo, and Respuestas
 * answers the dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenNETCF.Windows.Forms;
using Xunit;

namespace wceStart.Tests
{
    public class DispositivoTests
    {
        public DispositivoTests()
        {
            Entorno.Preparar();
        }

        /// <summary>
        /// The device's sample that each tap plays, \Windows\startup.wav: a tenth of a second of
        /// silence.
        /// </summary>
        private static void Muestra(string psRuta)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(psRuta)))
            {
                // BinaryWriter writes little-endian: the RIFF size is 36 header bytes plus 1600
                // data bytes, then a PCM format block of one channel at 8000 Hz, 16000 bytes a
                // second, 16-bit samples.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 1600); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                // 1600 zero bytes at 16000 bytes a second make the tenth of a second.
                w.Write("data".ToCharArray()); w.Write(1600); w.Write(new byte[1600]);
            }
        }

        [Fact]
        public void ElVolumenBajaYSubePorPasosYLaZonaDerechaCierra()
        {
            // Records what already existed, so that the finally block removes the folder only if
            // this test made it, and otherwise only a sample it wrote.
            bool bCarpeta = !Directory.Exists("/Windows");
            bool bMuestra = !File.Exists("/Windows/startup.wav");
            Directory.CreateDirectory("/Windows");
            if (bMuestra) Muestra("/Windows/startup.wav");
            try
            {
                Volumen();
            }
            finally
            {
                if (bCarpeta) Directory.Delete("/Windows", true);
                else if (bMuestra) File.Delete("/Windows/startup.wav");
            }
        }

        private static void Volumen()
        {
            Entorno.EnHilo(() =>
            {
                // This is set through a separate Funciones, so the bar opening at 100 shows that
                // the form reads this level.
                new Funciones().Volume = Funciones.Volumes.VERY_HIGH;
                frmVolumen volumen = new frmVolumen();
                Funciones clsFun = (Funciones)Entorno.Campo(volumen, "clsFun");
                ProgressBar2 pbVolum = (ProgressBar2)Entorno.Campo(volumen, "pbVolum");
                int iAlAbrir = -1;
                using (Timer cerrar = new Timer())
                {
                    cerrar.Interval = 200;
                    // ShowDialog blocks, so this tick runs inside the dialog's loop: it reads the
                    // bar as opened and taps the bottom-right zone to close it. Stop comes first,
                    // so it fires once.
                    cerrar.Tick += delegate { cerrar.Stop(); iAlAbrir = pbVolum.Value; Entorno.Tocar(volumen, Entorno.X[2], Entorno.Y[1]); };
                    cerrar.Start();
                    Assert.Equal(DialogResult.Cancel, volumen.ShowDialog());
                }
                Assert.Equal(100, iAlAbrir);

                var bajar = new[] { Funciones.Volumes.HIGH, Funciones.Volumes.MEDIUM, Funciones.Volumes.NORMAL, Funciones.Volumes.LOW, Funciones.Volumes.OFF, Funciones.Volumes.OFF };
                var subir = new[] { Funciones.Volumes.LOW, Funciones.Volumes.NORMAL, Funciones.Volumes.MEDIUM, Funciones.Volumes.HIGH, Funciones.Volumes.VERY_HIGH, Funciones.Volumes.VERY_HIGH };
                // Bar values from HIGH down to OFF; the sixth tap leaves OFF, which is the floor.
                int[] barra = { 80, 55, 35, 15, 0, 0 };
                for (int i = 0; i < bajar.Length; i++)
                {
                    Entorno.Tocar(volumen, Entorno.X[0], Entorno.Y[0]);
                    Assert.Equal(bajar[i], clsFun.Volume);
                    Assert.Equal(barra[i], pbVolum.Value);
                }
                for (int i = 0; i < subir.Length; i++)
                {
                    Entorno.Tocar(volumen, Entorno.X[2], Entorno.Y[0]);
                    Assert.Equal(subir[i], clsFun.Volume);
                    // Going up reads the table backwards: i 0 gives barra[3], 15, for LOW; i 3
                    // gives barra[0], 80, for HIGH; VERY_HIGH at i 4 and 5 shows 100.
                    Assert.Equal(i < 4 ? barra[3 - i] : 100, pbVolum.Value);
                }
                volumen.Dispose();
            });
        }

        [Fact]
        public void MisDocumentosPreguntaYConSiCambiaEntreSdmmcYMyDocuments()
        {
            Func<object> valor = () => Registry.LocalMachine.OpenSubKey(@"System\Explorer\Shell Folders").GetValue("My Documents");
            Entorno.EnHilo(() =>
            {
                Funciones clsFun = new Funciones();
                // Entorno's static constructor writes this value, and the test ends with it again.
                Assert.Equal(@"\My Documents", valor());
                using (Respuestas respuestas = new Respuestas("No"))
                {
                    clsFun.RegMyDocuments();
                    // No shows only the question and keeps the value.
                    Assert.Single(respuestas.Textos);
                }
                Assert.Equal(@"\My Documents", valor());
                using (Respuestas respuestas = new Respuestas("Si", "Aceptar"))
                {
                    clsFun.RegMyDocuments();
                    Assert.Contains("My Documents correctamente", respuestas.Textos[1]);
                }
                Assert.Equal(@"\SDMMC", valor());
                using (Respuestas respuestas = new Respuestas("Si", "Aceptar"))
                {
                    clsFun.RegMyDocuments();
                    Assert.Contains("vuelve a ser SDMMC", respuestas.Textos[1]);
                }
                Assert.Equal(@"\My Documents", valor());
            });
        }
    }
}
