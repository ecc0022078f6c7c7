/*
 * Sets up the application's shared settings and starts its main form. Constantes holds instance
 * values: bracketed tag labels, the settings file name, folder paths and the folder of the running
 * assembly. Varglo holds static state that defaults to the text "NULL", the same text as
 * Constantes.sNULL. Main reads the command-line arguments, may start explorer.exe and set flags in
 * Varglo, and then runs frmPpal.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace wceStart
{
        class Constantes
	    {
        /// <summary>
        /// Choices for Varglo.Activo, which starts at Principal.
        /// </summary>
        public enum Activo 
			{
			Principal,
			Media,
		    Juegos,
		    Aplicaciones,
		    Config,
		    Sistem
			}

        public enum MensajeRet
            {
            Si,
            No,
            Aceptar
            }

        public  string sVersion = "GStart v3.0";
        public String sFechaVersion = "Febrero 08";
        public String sWeb = "www.vendor.example";
        /// <summary>
        /// Directory of the executing assembly with a trailing backslash, so a file name can be
        /// appended directly: a folder "\App" gives "\App\" and then "\App\GStart.ini".
        /// </summary>
        public String sRutaFicheros = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";

        /// <summary>
        /// Same text as every string default in Varglo, so a value still equal to sNULL was never
        /// replaced.
        /// </summary>
        public String sNULL = "NULL";
        public String sFicheroParam  = "GStart.ini";
        public String sEtiSelreraGPS = "[SELRERA_GPS]";
        public String sEtiTomtomGPS = "[TOMTOM_GPS]";
        public String sEtiExplorer = "[EXPLORER]";
        public String sEtiSelreraSoft = "[SELRERASOFT]";
        public String sEtiSelreraVideo = "[SELRERAVIDEO]";
        public String sEtiSelreraAudio = "[SELRERAAUDIO]";
        public String sEtiSelreraFoto = "[SELRERAFOTO]";
        public String sEtiSelreraCalc = "[SELRERACALC]";
        public String sEtiSelreraBreakout = "[SELRERABREAKOUT]";
        public String sEtiSelreraBubbles = "[SELRERABUBBLES]";
        public String sEtiSolitario = "[SOLITARIO]";
        
        public String sEtiAplic1 = "[APLICACION1]";
        public String sEtiAplic2 = "[APLICACION2]";
        public String sEtiAplic3 = "[APLICACION3]";
        public String sEtiAplic4 = "[APLICACION4]";
        public String sEtiAplic5 = "[APLICACION5]";
        public String sEtiNomAplic1 = "[NOMAPLIC1]";
        public String sEtiNomAplic2 = "[NOMAPLIC2]";
        public String sEtiNomAplic3 = "[NOMAPLIC3]";
        public String sEtiNomAplic4 = "[NOMAPLIC4]";
        public String sEtiNomAplic5 = "[NOMAPLIC5]";
        public String sEtiIcoAplic1 = "[ICOAPLIC1]";
        public String sEtiIcoAplic2 = "[ICOAPLIC2]";
        public String sEtiIcoAplic3 = "[ICOAPLIC3]";
        public String sEtiIcoAplic4 = "[ICOAPLIC4]";
        public String sEtiIcoAplic5 = "[ICOAPLIC5]";
        
        public String sEtiDirBackup = "[DIRBACKUP]";

        /// <summary>
        /// Rooted paths with no drive letter.
        /// </summary>
        public String sDirDesktop = "\\Windows\\Desktop";
        public String sDirPrograms = "\\Windows\\Programs";
        public int iTotalEti = 20;

         }


    static class Program
    {
        [MTAThread]
        static void Main(string[] psArgumentos)
        {
            // Only the first argument is examined. Any arguments at all skip the explorer start,
            // even when the first one is not "-Debug".
            if (psArgumentos.Length > 0)
            {
                if (psArgumentos[0] == "-Debug")
                {
                    MessageBox.Show("GStart: Modo Debug");
                    Varglo.bDebug = true;
                }
            }
            else
            {
                // Runs only when there are no arguments. The 1500 ms pause comes after
                // explorer.exe is started and before the form is created.
                System.Diagnostics.Process.Start("explorer.exe", "");
                // Set only on this no-argument path, so frmPpal can tell this launch apart from
                // one with arguments.
                Varglo.bVieneReset = true;
                Thread.Sleep(1500);
            }
            // Blocks until the main form closes, and Main then returns.
            Application.Run(new frmPpal());
           
         }
    }

/// <summary>
/// Process-wide static state, reachable from any form without passing an instance.
/// </summary>
class Varglo
    {
        public static String sGartatoGPS = "NULL";
        public static String sTomtomGPS = "NULL";
        public static String sExplorer = "NULL";


        public static String sSelreraSoft ="NULL";
        public static String sSelreraVideo ="NULL";
        public static String sSelreraAudio ="NULL";
        public static String sSelreraFoto ="NULL";
        public static String sSelreraCalc ="NULL";
        public static String sSelreraBreakout ="NULL";
        public static String sSelreraBubbles ="NULL";
        public static String sSolitario ="NULL";

        public static String sAplic1 ="NULL";
        public static String sAplic2 ="NULL";
        public static String sAplic3 ="NULL";
        public static String sAplic4 ="NULL";
        public static String sAplic5 ="NULL";

        public static String sNomAplic1 ="NULL";
        public static String sNomAplic2 ="NULL";
        public static String sNomAplic3 ="NULL";
        public static String sNomAplic4 ="NULL";
        public static String sNomAplic5 ="NULL";

        public static String sIcoAplic1 ="NULL";
        public static String sIcoAplic2 ="NULL";
        public static String sIcoAplic3 ="NULL";
        public static String sIcoAplic4 ="NULL";
        public static String sIcoAplic5 ="NULL";

        public static String sDirBackup ="NULL";

        /// <summary>
        /// Starts at Principal whatever the arguments are.
        /// </summary>
        public static Constantes.Activo Activo= Constantes.Activo.Principal;

        /// <summary>
        /// Set to true only when the first argument is exactly "-Debug", a case-sensitive
        /// comparison.
        /// </summary>
        public static bool bDebug = false;
        public static bool bVieneReset = false;

        }


    
}
