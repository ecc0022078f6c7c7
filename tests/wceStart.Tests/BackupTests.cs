/*
 * Tests Funciones' backup and restore, mostly through taps on the main menu and once by calling
 * Restaurar directly. The constructor resets the shared Varglo state and points GStart.ini's
 * [DIRBACKUP] at an empty GSBackup folder under the test root. Each test runs its form work inside
 * Entorno.EnHilo, where Respuestas answers the dialogs in the order given, and checks the files
 * once that thread has ended.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace wceStart.Tests
{
    public class BackupTests
    {
        /// <summary>
        /// Paths under this folder mirror absolute paths: sBackup/wceStartPrueba/a.txt restores to
        /// /wceStartPrueba/a.txt, and /Network/wceStartPrueba/sub/c.txt backs up to
        /// sBackup/Network/wceStartPrueba/sub/c.txt.
        /// </summary>
        private readonly string sBackup = Path.Combine(Entorno.Raiz, "GSBackup");

        public BackupTests()
        {
            Entorno.Preparar();
            File.WriteAllText(Entorno.Ini, "[DIRBACKUP]\r\n" + sBackup + "\r\n");
            // Removed so that files left by an earlier test cannot add to the counts the reports
            // give.
            if (Directory.Exists(sBackup)) Directory.Delete(sBackup, true);
        }

        private static void Escribir(string psRuta, string psTexto)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(psRuta));
            File.WriteAllText(psRuta, psTexto);
        }

        [Fact]
        public void RestaurarCopiaCadaArchivoASuSitioUnaVez()
        {
            Escribir(Path.Combine(sBackup, "wceStartPrueba", "a.txt"), "a");
            Escribir(Path.Combine(sBackup, "wceStartPrueba", "sub", "dos", "b.txt"), "b");
            try
            {
                Entorno.EnHilo(() =>
                {
                    frmPpal menu = Entorno.Menu();
                    // The taps below expect Activo at Sistem, while Preparar left it at Principal.
                    Varglo.Activo = Constantes.Activo.Sistem;
                    // Answering No to the question must restore nothing, as the absence check
                    // below shows.
                    using (Respuestas respuestas = new Respuestas("No"))
                        Entorno.Tocar(menu, Entorno.X[2], Entorno.Y[0]);
                    Assert.False(Directory.Exists("/wceStartPrueba"));
                    using (Respuestas respuestas = new Respuestas("Si", "Aceptar"))
                    {
                        Entorno.Tocar(menu, Entorno.X[2], Entorno.Y[0]);
                        // Textos[0] is the question answered Si and Textos[1] the closing report;
                        // a.txt plus b.txt, two levels down, make 2.
                        Assert.EndsWith("\n\r\n\r2 archivos copiados", respuestas.Textos[1]);
                    }
                    menu.Dispose();
                });
                Assert.Equal("a", File.ReadAllText("/wceStartPrueba/a.txt"));
                Assert.Equal("b", File.ReadAllText("/wceStartPrueba/sub/dos/b.txt"));
            }
            finally
            {
                // Removed even when an assertion fails, because a leftover /wceStartPrueba would
                // fail the absence check on the next run.
                if (Directory.Exists("/wceStartPrueba")) Directory.Delete("/wceStartPrueba", true);
            }
        }

        [Fact]
        public void UnaCarpetaQueNoSePuedeLeerNoDetieneLaRestauracion()
        {
            // Each branch holds one; without the mend, the branch restored first stops the other.
            foreach (string sRama in new[] { "uno", "dos" })
            {
                Escribir(Path.Combine(sBackup, "wceStartPrueba", sRama, sRama + ".txt"), sRama);
                Directory.CreateDirectory(Path.Combine(sBackup, "wceStartPrueba", sRama, "cerrada"));
                // Mode 000 alone does not stop root from listing the folder; SinPermisos below
                // takes that power away.
                Entorno.Modo("000", Path.Combine(sBackup, "wceStartPrueba", sRama, "cerrada"));
            }
            Varglo.sDirBackup = sBackup;
            try
            {
                Entorno.EnHilo(() => Entorno.SinPermisos(() =>
                {
                    Funciones clsFun = new Funciones();
                    Assert.True(clsFun.Restaurar());
                    // Only uno.txt and dos.txt count; the closed folders add none, and Restaurar
                    // still returns true.
                    Assert.Equal(2, clsFun.iCopiados);
                }));
                Assert.Equal("uno", File.ReadAllText("/wceStartPrueba/uno/uno.txt"));
                Assert.Equal("dos", File.ReadAllText("/wceStartPrueba/dos/dos.txt"));
            }
            finally
            {
                if (Directory.Exists("/wceStartPrueba")) Directory.Delete("/wceStartPrueba", true);
            }
        }

        [Fact]
        public void ElBackupCopiaLasCarpetasDelDispositivoNuevoOIncremental()
        {
            // At the end, /Network is removed only if this test made it; otherwise only its
            // wceStartPrueba folder goes.
            bool bCreada = !Directory.Exists("/Network");
            Escribir("/Network/wceStartPrueba/sub/c.txt", "c");
            Escribir(Path.Combine(sBackup, "viejo.txt"), "viejo");
            Func<string[]> archivos = () => Directory.GetFiles(sBackup, "*", SearchOption.AllDirectories);
            try
            {
                Entorno.EnHilo(() =>
                {
                    frmPpal menu = Entorno.Menu();
                    Varglo.Activo = Constantes.Activo.Sistem;
                    using (Respuestas respuestas = new Respuestas("No"))
                        Entorno.Tocar(menu, Entorno.X[1], Entorno.Y[0]);
                    Assert.Single(archivos());

                    using (Respuestas respuestas = new Respuestas("Si", "Increm", "Aceptar"))
                    {
                        Entorno.Tocar(menu, Entorno.X[1], Entorno.Y[0]);
                        // An incremental backup keeps viejo.txt, so the reported count is the
                        // files on disk minus that one; it is read from the folder rather than
                        // fixed, so the report must match whatever the backup copied.
                        Assert.EndsWith("\n\r\n\r" + (archivos().Length - 1) + " archivos copiados", respuestas.Textos[2]);
                    }
                    Assert.True(File.Exists(Path.Combine(sBackup, "viejo.txt")));
                    Assert.Equal("c", File.ReadAllText(Path.Combine(sBackup, "Network", "wceStartPrueba", "sub", "c.txt")));

                    using (Respuestas respuestas = new Respuestas("Si", "Nuevo", "Aceptar"))
                    {
                        Entorno.Tocar(menu, Entorno.X[1], Entorno.Y[0]);
                        // A new backup drops viejo.txt, so every file left in the folder counts.
                        Assert.EndsWith("\n\r\n\r" + archivos().Length + " archivos copiados", respuestas.Textos[2]);
                    }
                    Assert.False(File.Exists(Path.Combine(sBackup, "viejo.txt")));
                    Assert.True(File.Exists(Path.Combine(sBackup, "Network", "wceStartPrueba", "sub", "c.txt")));
                    menu.Dispose();
                });
            }
            finally
            {
                Directory.Delete(bCreada ? "/Network" : "/Network/wceStartPrueba", true);
            }
        }
    }
}
