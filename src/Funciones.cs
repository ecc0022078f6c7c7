/*
 * Starts external programs whose paths come from a key/value configuration file, and backs up and
 * restores folders to and from a backup directory. It also changes system settings through the
 * registry and native coredll calls: locale, backlight level, the My Documents folder, wave-out
 * volume and power state. CargarParametros must run first, because the launch and backup methods
 * read the paths it stores in Varglo's static fields. Copying flows from Copiar into
 * CopiarArchivos and the recursive CopiarArchivosDir. These share the iCopiados counter, which
 * callers reset before a copy and read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Net;
using System.Drawing;

namespace wceStart
{
    class Funciones
    {

        //***************************
        //* ESTRUKTURAS REQUERIDAS; *
        //***************************

        public enum EWX : uint
        {
            EWX_REBOOT = 0x02,
            EWX_POWEROFF = 0x8,
        }

        //**********************
        //* CONSTANTES DIVERSAS*
        //**********************
        const int POWER_STATE_OFF = 0x00020000;
        const int POWER_STATE_SUSPEND = 0x00200000;
        const int POWER_FORCE = 0x00001000;

        //*************************
        //* VARIABLES A UTILIZAR; *
        //*************************

        Constantes clsCon = new Constantes();

        /// <summary>
        /// Counts files copied successfully by CopiarArchivos. It is never reset there, so
        /// Restaurar and BackupArchivos set it to zero before copying. BackupArchivos then reports
        /// the total for all four source folders.
        /// </summary>
        public int iCopiados = 0;


        [DllImport("coredll", CharSet = CharSet.Unicode)]
        public static extern IntPtr ExtractIconEx(string lpszFile, int nIconIndex, int hiconLarge, ref IntPtr hIcon, uint nIcons); 

        [DllImport("coredll.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("coredll.dll")]
        private static extern Int32 SetSystemPowerState(string psState, Int32 StateFlags, Int32 Options);
        [DllImport("aygshell.dll")]
        public static extern bool ExitWindowsEx(EWX uFlags, uint dwReserved);


        /// <summary>
        /// The return codes of both wave-out calls are ignored by the Volume property.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "waveOutSetVolume", SetLastError = true)]
        public static extern Int32 waveOutSetVolume(IntPtr device, Int32 volume);

        [DllImport("coredll.dll", EntryPoint = "waveOutGetVolume", SetLastError = true)]
        public static extern Int32 waveOutGetVolume(IntPtr device, ref Int32 volume);

        /// <summary>
        /// The last three values need unchecked casts because their hex literals exceed
        /// int.MaxValue, so they are stored as negative ints (VERY_HIGH becomes -1).
        /// </summary>
        public enum Volumes : int
        {
            OFF = 0,
            LOW = 0x33333333,
            NORMAL = 0x66666666,
            MEDIUM = unchecked((int)0x99999999),
            HIGH = unchecked((int)0xCCCCCCCC),
            VERY_HIGH = unchecked((int)0xFFFFFFFF)
        }




        /// <summary>
        /// Reads and writes the volume of the default wave-out device, passed as IntPtr.Zero, as
        /// one of the fixed Volumes levels.
        /// </summary>
        public Volumes Volume
        {
            get
            {
                Int32 vol = 0;
                // If the call fails, vol keeps its initial 0 and the getter reports OFF.
                waveOutGetVolume(IntPtr.Zero, ref vol);
                // Only exact matches map to a level: a device value between two levels, or any
                // other value, falls through to default.
                switch (vol)
                {
                    case (Int32)Volumes.OFF:
                        return Volumes.OFF;
                    case (Int32)Volumes.LOW:
                        return Volumes.LOW;
                    case (Int32)Volumes.NORMAL:
                        return Volumes.NORMAL;
                    case (Int32)Volumes.MEDIUM:
                        return Volumes.MEDIUM;
                    case (Int32)Volumes.HIGH:
                        return Volumes.HIGH;
                    case (Int32)Volumes.VERY_HIGH:
                        return Volumes.VERY_HIGH;
                    default:
                        return Volumes.OFF;
                }
            }
            // The enum value is passed unchanged as the raw 32-bit volume.
            set { waveOutSetVolume(IntPtr.Zero, (Int32)value); }
        }


        /***********************
        * Código necesario para el control de brillo
        ***********************/
        enum EventFlags : int
        {
            EVENT_PULSE = 1,    // wakes up one waiting thread or process
            EVENT_RESET = 2,    // sets event to non-signaled state
            EVENT_SET = 3       // sets event to signaled state
        }




        /// <summary>
        /// With a name, the event is shared with any other process that opens the same name.
        /// bManualReset false makes it auto-reset, and it starts non-signaled.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern IntPtr CreateEvent(
          IntPtr lpEventAttributes,
            bool bManualReset,
            bool bInitialState,
            string lpName);

        [DllImport("coredll")]
        static extern bool EventModify(IntPtr hEvent, int func);

        [DllImport("coredll.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hObject);

        //************************
        //* Funciones utilizadas *
        //************************


        /// <summary>
        /// Setea si se pulsa o resetea una señal para controlar el refresco de la configuración de brillo y apagado de la PDA
        /// </summary>
        public void DoAutoResetEvent()
        {
            // Setup "PowerManager/ReloadActivityTimeouts" - write the brightness before you
            const string strPowerManagerEvent = @"PowerManager/ReloadActivityTimeouts";
            // The handle is only needed long enough to pulse the named event that other processes
            // may wait on, so it is closed right after.
            IntPtr hPowerManagerEventHandle = CreateEvent(IntPtr.Zero, false, false, strPowerManagerEvent);
            // A pulse wakes one waiting thread and leaves the event non-signaled, so nothing stays
            // signaled once this method returns.
            EventModify(hPowerManagerEventHandle, (int)EventFlags.EVENT_PULSE);
            CloseHandle(hPowerManagerEventHandle);    	    // release the handle
        }


        /// <summary>
        /// Lee los parámetros del fichero de configuración
        /// </summary>
        public bool CargarParametros() {            
            // The file is read as pairs. A line that is neither blank nor starting with "#" is a
            // key, and the very next line is its value.
            String Line;
            try {
                using (StreamReader sr = File.OpenText(clsCon.sRutaFicheros + clsCon.sFicheroParam)) {
                    // Comment and blank lines are skipped only when looking for a key. Once a key
                    // is found, the following line is always taken as its value.
                    while ((Line = sr.ReadLine()) != null) {
                        if (!Line.StartsWith("#") && Line.Trim() != "") {
                            string sCampo = Line.Trim();
                            // If a key is the file's last line, ReadLine returns null and Trim
                            // throws. The catch below then shows the error and returns false.
                            string sValor = sr.ReadLine().Trim();
                            // A value line starting with "#" counts as empty. The defaults that
                            // VerificaClaves appends rely on this, so their commented values load
                            // as "". The second test repeats the key check and is true whenever
                            // this line is reached.
                            if (sValor.StartsWith("#") && Line.Trim() != "")
                                sValor = "";
                            // Keys are matched exactly after trimming. Unknown keys are ignored,
                            // and a repeated key overwrites the earlier value because later lines
                            // win.
                            if (sCampo == clsCon.sEtiSelreraGPS) Varglo.sGartatoGPS = sValor;
                            else if (sCampo == clsCon.sEtiTomtomGPS) Varglo.sTomtomGPS = sValor;
                            else if (sCampo == clsCon.sEtiExplorer) Varglo.sExplorer = sValor;
                            else if (sCampo == clsCon.sEtiSelreraSoft) Varglo.sSelreraSoft = sValor;
                            else if (sCampo == clsCon.sEtiSelreraVideo) Varglo.sSelreraVideo = sValor;
                            else if (sCampo == clsCon.sEtiSelreraAudio) Varglo.sSelreraAudio = sValor;
                            else if (sCampo == clsCon.sEtiSelreraFoto) Varglo.sSelreraFoto = sValor;
                            else if (sCampo == clsCon.sEtiSelreraCalc) Varglo.sSelreraCalc = sValor;
                            else if (sCampo == clsCon.sEtiSelreraBreakout) Varglo.sSelreraBreakout = sValor;
                            else if (sCampo == clsCon.sEtiSelreraBubbles) Varglo.sSelreraBubbles = sValor;
                            else if (sCampo == clsCon.sEtiAplic1) Varglo.sAplic1 = sValor;
                            else if (sCampo == clsCon.sEtiAplic2) Varglo.sAplic2 = sValor;
                            else if (sCampo == clsCon.sEtiAplic3) Varglo.sAplic3 = sValor;
                            else if (sCampo == clsCon.sEtiAplic4) Varglo.sAplic4 = sValor;
                            else if (sCampo == clsCon.sEtiAplic5) Varglo.sAplic5 = sValor;
                            else if (sCampo == clsCon.sEtiNomAplic1) Varglo.sNomAplic1 = sValor;
                            else if (sCampo == clsCon.sEtiNomAplic2) Varglo.sNomAplic2 = sValor;
                            else if (sCampo == clsCon.sEtiNomAplic3) Varglo.sNomAplic3 = sValor;
                            else if (sCampo == clsCon.sEtiNomAplic4) Varglo.sNomAplic4 = sValor;
                            else if (sCampo == clsCon.sEtiNomAplic5) Varglo.sNomAplic5 = sValor;
                            else if (sCampo == clsCon.sEtiIcoAplic1) Varglo.sIcoAplic1 = sValor;
                            else if (sCampo == clsCon.sEtiIcoAplic2) Varglo.sIcoAplic2 = sValor;
                            else if (sCampo == clsCon.sEtiIcoAplic3) Varglo.sIcoAplic3 = sValor;
                            else if (sCampo == clsCon.sEtiIcoAplic4) Varglo.sIcoAplic4 = sValor;
                            else if (sCampo == clsCon.sEtiIcoAplic5) Varglo.sIcoAplic5 = sValor;
                            else if (sCampo == clsCon.sEtiDirBackup) Varglo.sDirBackup = sValor;
                            else if (sCampo == clsCon.sEtiSolitario) Varglo.sSolitario = sValor;
                        }
                    }
                    // The reader is closed before VerificaClaves, because that method appends to
                    // the same file through InsertarClave.
                    sr.Close();
                    // Missing keys are appended to the file only. The Varglo fields keep their
                    // current values until the next CargarParametros call.
                    VerificaClaves();
                }
                return true;
            } catch (Exception e) {
                MessageBox.Show("Error al leer fichero de configuracion: " + e.Message, "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// For each listed setting still equal to clsCon.sNULL after loading, appends a block of
        /// three lines: a "#" description, the key, and a default value. The icon and backup
        /// defaults are written with a leading "#", so a later load reads them as empty. Only the
        /// Solitario default is a usable path.
        /// </summary>
        private void VerificaClaves() {
            if (Varglo.sIcoAplic1 == clsCon.sNULL) InsertarClave("#Imagen de la aplicacion externa 1\r\n" + clsCon.sEtiIcoAplic1 + "\r\n#\\SDMMC\\imgAplic1.jpg");
            if (Varglo.sIcoAplic2 == clsCon.sNULL) InsertarClave("#Imagen de la aplicacion externa 2\r\n" + clsCon.sEtiIcoAplic2 + "\r\n#\\SDMMC\\imgAplic2.jpg");
            if (Varglo.sIcoAplic3 == clsCon.sNULL) InsertarClave("#Imagen de la aplicacion externa 3\r\n" + clsCon.sEtiIcoAplic3 + "\r\n#\\SDMMC\\imgAplic3.jpg");
            if (Varglo.sIcoAplic4 == clsCon.sNULL) InsertarClave("#Imagen de la aplicacion externa 4\r\n" + clsCon.sEtiIcoAplic4 + "\r\n#\\SDMMC\\imgAplic4.jpg");
            if (Varglo.sIcoAplic5 == clsCon.sNULL) InsertarClave("#Imagen de la aplicacion externa 5\r\n" + clsCon.sEtiIcoAplic5 + "\r\n#\\SDMMC\\imgAplic5.jpg");
            if (Varglo.sDirBackup == clsCon.sNULL) InsertarClave("#Ruta de directorio Backup\r\n" + clsCon.sEtiDirBackup + "\r\n#\\SDMMC\\GSBackup");
            if (Varglo.sSolitario == clsCon.sNULL) InsertarClave("#Ruta del juego Solitario\r\n" + clsCon.sEtiSolitario + "\r\n\\ResidentFlash\\Solitaire.exe");
        }

        /// <summary>
        /// Ejecuta un fichero ejecutable ubicado en psAplic (ruta completa), y sale de la aplicacion en caso de que pbSalir sea true
        /// </summary>
        public void EjecutaAplic(string psAplic, bool pbSalir) {
            // psAplic must not be null, since Trim runs before the try. A blank path does nothing.
            if (psAplic.Trim() != "") {
                try {
                    Process.Start(psAplic, "");
                    // The application exits only after Process.Start succeeded. On failure the
                    // message is shown and the program keeps running.
                    if (pbSalir) Application.Exit();                    
                } catch {
                    MessageBox.Show("Imposible acceder a " + psAplic, "ElmeRel", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        public void AbreExplorer() {
            try {
                // Uses the explorer path loaded by CargarParametros. An empty or missing path
                // makes Process.Start throw, which shows the message.
                Process.Start(Varglo.sExplorer, "");                
            } catch {
                MessageBox.Show("Imposible abrir explorer.", "Explorer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        public void btPda_Click() {
            try {
                Application.Exit();
            } catch {
                MessageBox.Show("Imposible acceder a la PDA.", "PDA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        public void btGPSTomTom_Click() {
            try {
                Process.Start(Varglo.sTomtomGPS, "");
            } catch {
                MessageBox.Show("Imposible acceder a Tomtom.", "Tomtom", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        public void btGPStools_Click() {
            try {
                // Only a Yes answer starts the fixed shell executable and exits. If the start
                // throws, Application.Exit is skipped.
                frmMsg frmRes = new frmMsg("Esta a punto de restablecer el dispositivo con el software de casa. Solo podrá salir mediante \"Reset\".\n\r¿Desea continuar?", true);
                if (frmRes.ShowDialog() == DialogResult.Yes) {
                    Process.Start("\\ResidentFlash\\FShell_Nav.exe", "");
                    Application.Exit();
                }
            } catch (Exception) {
                MessageBox.Show("Imposible acceder a las Utilidades GPS.", "Utilidades GPS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        public void btGPS_Click(Form psForm) {
            try {
                // The path comes from Varglo.sGartatoGPS, filled from the sEtiSelreraGPS key.
                Process.Start(Varglo.sGartatoGPS, "");
            } catch {
                MessageBox.Show("Imposible acceder al GPS.", "GPS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }



        public void GuardarClave(string psClave, string psValor)
        {
        }

        /// <summary>
        /// Returns the network host name, or "" if the lookup throws.
        /// </summary>
        public string NombreDispositivo()
        {
            string sHostName = "";

            try
            {
                sHostName = Dns.GetHostName();

                return sHostName;
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Appends psClave to the configuration file, with a blank line written first and no line
        /// ending after the text. The next append therefore still begins on its own line. Only
        /// IOException is caught, so other exceptions reach the caller.
        /// </summary>
        public bool InsertarClave(string psClave) {
            try {
                StreamWriter sw = File.AppendText(clsCon.sRutaFicheros + clsCon.sFicheroParam);
                sw.WriteLine();

                sw.Write(psClave);
                sw.Close();

                return true;
            } catch (System.IO.IOException) {
                return false;
            }
        }

        public void ApagarWce()
        {
            // With no state name, the target state comes from POWER_STATE_OFF, and POWER_FORCE
            // asks for the transition to be forced.
            SetSystemPowerState(null, POWER_STATE_OFF, POWER_FORCE);
        }

        public Icon ExtraeIcono(string psRuta)
        {
            IntPtr hIcon;

            hIcon = new IntPtr();
            // A zero for the large-icon argument requests only the small icon of the file's first
            // icon. If the file has none, hIcon stays zero. The returned icon is a copy, so the
            // extracted handle is destroyed.
            ExtractIconEx(psRuta, 0, 0, ref hIcon, 1);

            Icon icono = (Icon)Icon.FromHandle(hIcon).Clone();
            DestroyIcon(hIcon);
            return icono;
        }


        public Image ExtraeImagen(string psRuta)
        {
            IntPtr hIcon;
            
            hIcon = new IntPtr();
            ExtractIconEx(psRuta, 0, 0, ref hIcon, 1);

            Image imagen = Icon.FromHandle(hIcon).ToBitmap();
            DestroyIcon(hIcon);
            return imagen;
        }

        /// <summary>
        /// Restores by copying the backup directory's contents onto the root, with an empty
        /// destination and without the source folder's own name. For example,
        /// &lt;backup&gt;\Windows\a.dll goes to \Windows\a.dll, reversing the layout BackupArchivos
        /// creates. Copiar swallows its own errors, so this returns true even when nothing was
        /// copied, and iCopiados holds the actual count.
        /// </summary>
        public bool Restaurar()
        {
            try
            {
                iCopiados = 0;
                Copiar(Varglo.sDirBackup, "", false, false);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Runs two dialogs. The first confirms the backup at all. In the second, a Yes deletes the
        /// existing backup first. Any other answer keeps it, so same-named files are overwritten
        /// and new ones added.
        /// </summary>
        public bool BackupArchivos()
        {
            try {

                frmMsg frmRes = new frmMsg("¿Desea copiar el contenido versátil para no perderlo tras un \"Reset\" o agotamiento de la batería?", true);
                if (frmRes.ShowDialog() == DialogResult.Yes) {
                    frmMsg frmRes2 = new frmMsg("Incremental: Añade nuevos archivos al backup ya existente.\r\nNuevo: Elimina el anterior backup y crea uno nuevo.", true);
                    frmRes2.BotonesBackup();
                    frmMsg frmEspera = new frmMsg("Eliminando Backup...\n\r\n\rPor favor, no apague el dispositivo.", false);
                    frmEspera.QuitarBotones();
                    if (frmRes2.ShowDialog() == DialogResult.Yes) {
                        // The wait form is shown only in the delete branch. In the other case it
                        // is first displayed at the Close call, so only the delete path shows
                        // progress.
                        frmEspera.Show();
                        frmEspera.Refresh();
                        EliminaBackup();
                    }

                    frmRes2.Dispose();
                    
                    iCopiados = 0;
                    frmEspera.AsignaTexto("Creando Backup...\n\r\n\rPor favor, no apague el dispositivo.");
                    frmEspera.Refresh();
                    
                    // Each root is copied into its own subfolder, and Copiar creates the backup
                    // folder if needed. For example, \Windows\a.txt becomes
                    // <backup>\Windows\a.txt.
                    Copiar(@"\Windows", Varglo.sDirBackup, true, true);
                    Copiar(@"\Application Data", Varglo.sDirBackup, true, true);
                    Copiar(@"\Network", Varglo.sDirBackup, true, true);
                    Copiar(@"\Program Files", Varglo.sDirBackup, true, true);
                    
                    frmEspera.Close();
                    frmEspera.Dispose();

                    // iCopiados was reset before the four Copiar calls, so this is the total of
                    // successful copies across all four roots.
                    frmMsg frmInf = new frmMsg("Backup generado correctamente.\n\r\n\r" + iCopiados.ToString() + " archivos copiados", false);
                    frmInf.ShowDialog();
                    frmInf.Dispose();
                }

                frmRes.Dispose();

                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Restores by walking at most five folder levels below the backup directory. Each target
        /// path is the source path with every occurrence of Varglo.sDirBackup removed. Files lying
        /// directly in the backup root are not restored, and each failed copy is skipped.
        /// </summary>
        public bool Restaurar_OLD() {

            try {
                // If the backup folder cannot be listed, this is null. The Length access then
                // throws, and the catch returns false.
                DirectoryInfo[] directorios1 = Obtener_Carpetas(Varglo.sDirBackup);
                DirectoryInfo[] directorios2;
                DirectoryInfo[] directorios3;
                DirectoryInfo[] directorios4;
                DirectoryInfo[] directorios5;
                FileInfo[] archivos;

                for (int i = 0; i < directorios1.Length; i++) {
                    Crea_Carpeta(directorios1[i].FullName.Replace(Varglo.sDirBackup, ""));
                    archivos = Obtener_Archivos(directorios1[i].FullName);
                    for (int cont = 0; cont < archivos.Length; cont++) {
                        try {
                            archivos[cont].CopyTo(archivos[cont].FullName.Replace(Varglo.sDirBackup, ""), true);
                        } catch { }
                    }

                    directorios2 = Obtener_Carpetas(directorios1[i].FullName);
                    for (int j = 0; j < directorios2.Length; j++) {
                        Crea_Carpeta(directorios2[j].FullName.Replace(Varglo.sDirBackup, ""));
                        archivos = Obtener_Archivos(directorios2[j].FullName);
                        for (int cont = 0; cont < archivos.Length; cont++) {
                            try {
                                archivos[cont].CopyTo(archivos[cont].FullName.Replace(Varglo.sDirBackup, ""), true);
                            } catch { }
                        }

                        directorios3 = Obtener_Carpetas(directorios2[j].FullName);
                        for (int k = 0; k < directorios3.Length; k++) {
                            Crea_Carpeta(directorios3[k].FullName.Replace(Varglo.sDirBackup, ""));
                            archivos = Obtener_Archivos(directorios3[k].FullName);
                            for (int cont = 0; cont < archivos.Length; cont++) {
                                try {
                                    archivos[cont].CopyTo(archivos[cont].FullName.Replace(Varglo.sDirBackup, ""), true);
                                } catch { }
                            }
                            
                            directorios4 = Obtener_Carpetas(directorios3[k].FullName);
                            for (int l = 0; l < directorios4.Length; l++) {
                                Crea_Carpeta(directorios4[l].FullName.Replace(Varglo.sDirBackup, ""));
                                archivos = Obtener_Archivos(directorios4[l].FullName);
                                for (int cont = 0; cont < archivos.Length; cont++) {
                                    try {
                                        archivos[cont].CopyTo(archivos[cont].FullName.Replace(Varglo.sDirBackup, ""), true);
                                    } catch { }
                                }
                                
                                directorios5 = Obtener_Carpetas(directorios4[l].FullName);
                                for (int m = 0; m < directorios5.Length; m++) {
                                    Crea_Carpeta(directorios5[m].FullName.Replace(Varglo.sDirBackup, ""));
                                    archivos = Obtener_Archivos(directorios5[m].FullName);
                                    for (int cont = 0; cont < archivos.Length; cont++) {
                                        try {
                                            archivos[cont].CopyTo(archivos[cont].FullName.Replace(Varglo.sDirBackup, ""), true);
                                        } catch { }
                                    }
                                }
                            }
                        }
                    }

                }

                return true;
            } catch (Exception) {
                return false;
            }
        }

        public bool BackupArchivos_OLD()
        {
            try
            {
                // Copies only the top-level files of the desktop and programs folders, without
                // subfolders.
                frmMsg frmRes = new frmMsg("¿Desea copiar el contenido de su escritorio y de la carpeta Programas, para no perderlos tras un \"Reset\"?", true);
                if (frmRes.ShowDialog() == DialogResult.Yes)
                {
                    Crear_Carpetas();
                    FileInfo[] archivos = Obtener_Archivos(clsCon.sDirDesktop);

                    for (int i = 0; i < archivos.Length; i++)
                    {
                        try
                        {
                            // The backup path and folder path are joined by plain concatenation,
                            // so any separator between them must come from the values themselves.
                            archivos[i].CopyTo(Varglo.sDirBackup + clsCon.sDirDesktop + "\\" + archivos[i].Name, true);
                        }
                        catch { }
                    }

                    archivos = Obtener_Archivos(clsCon.sDirPrograms);
                    for (int i = 0; i < archivos.Length; i++)
                    {
                        try
                        {
                            archivos[i].CopyTo(Varglo.sDirBackup + clsCon.sDirPrograms + "\\" + archivos[i].Name, true);
                        }
                        catch { }
                    }

                    frmMsg frmRes2 = new frmMsg("Backup generado satisfactoriamente.", false);
                    frmRes2.ShowDialog();
                    frmRes2.Dispose();
                }

                frmRes.Dispose();

                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Errors while creating the folder are swallowed, so callers cannot tell whether it exists
        /// afterwards.
        /// </summary>
        public void Crea_Carpeta(string psNombre)
        {
            try
            {
                if (!Directory.Exists(psNombre)) Directory.CreateDirectory(psNombre);
            }
            catch { }

        }

        /// <summary>
        /// The first failure stops the remaining creations, and no error is reported.
        /// </summary>
        public void Crear_Carpetas()
        {
            try
            {
                if (!Directory.Exists(Varglo.sDirBackup))
                    Directory.CreateDirectory(Varglo.sDirBackup);
                if (!Directory.Exists(Varglo.sDirBackup + clsCon.sDirDesktop))
                    Directory.CreateDirectory(Varglo.sDirBackup + clsCon.sDirDesktop);
                if (!Directory.Exists(Varglo.sDirBackup + clsCon.sDirPrograms))
                    Directory.CreateDirectory(Varglo.sDirBackup + clsCon.sDirPrograms);
            }
            catch { }
        }

        /// <summary>
        /// Returns null, not an empty array, when the folder cannot be listed. Callers must check
        /// for null before using Length.
        /// </summary>
        public FileInfo[] Obtener_Archivos(string Directorio)
        {
            DirectoryInfo dir = null;
            FileInfo[] archivos = null;
            try
            {
                dir = new DirectoryInfo(Directorio);
                archivos = dir.GetFiles();
                return archivos;
            }
            catch
            {
                return archivos;
            }
        }

        /// <summary>
        /// Like Obtener_Archivos, this returns null on any failure.
        /// </summary>
        public DirectoryInfo[] Obtener_Carpetas(string Directorio)
        {
            DirectoryInfo dir = null;
            DirectoryInfo[] subcarpetas = null;
            try
            {
                
                dir = new DirectoryInfo(Directorio);
                subcarpetas = dir.GetDirectories();
                return subcarpetas;
            }
            catch
            {
                return subcarpetas;
            }
        }

        /// <summary>
        /// OpenSubKey returns null for a missing key, so SetValue then throws and the message is
        /// shown. A failure on the first key also skips the second.
        /// </summary>
        public void CambiarConfiguracionRegional()
        {
            try
            {
                RegistryKey key;

                //Establecemos locale como español (Spain)        
                key = Registry.LocalMachine.OpenSubKey(@"nls", true);
                key.SetValue("DefaultLCID", 1034); //1034 for Spain
                key.Close();

                //Establecemos locale como español (Spain) para usuario        
                key = Registry.LocalMachine.OpenSubKey(@"nls\overrides", true);
                key.SetValue("LCID", 1034); //1034 for Spain        
                key.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }



        // ==============================================
        /// <summary>
        /// Modifica valor de brillo en el registro
        /// </summary>
        public void RegBrillo(int piBrillo)
        {
            try
            {
                // The level is written without range checks. A missing key throws on SetValue, and
                // the event is not pulsed.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"ControlPanel\BackLight", true);
                rk.SetValue("BacklightCurrentLevel", piBrillo);
                rk.Close();
                // The registry value is written first, so it is already in place when the named
                // event is pulsed.
                DoAutoResetEvent();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Cambia en el registro la carpeta My Documents entre \SDMMC y \My Documents
        /// </summary>
        public void RegMyDocuments()
        {
            try {
                Boolean bEncontrado = false;
                String sMsgPregunta = "Se dispone a cambiar el nombre de la SDMMC por \"My Documents\".\n\r¿Desea continuar?";
                String sMsgInfo = "SDMMC se cambió a My Documents correctamente. Efectue \"Reset\" para completar el cambio.";
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"System\Explorer\Shell Folders", true);
                // Only the exact value \SDMMC counts as already switched. Any other value,
                // including \My Documents, leads to setting \SDMMC. A missing value makes ToString
                // throw, which is reported by the catch.
                if (rk.GetValue("My Documents").ToString() == @"\SDMMC") {
                    bEncontrado = true;
                    sMsgPregunta = "¿Desea volver a la configuración del registro original?";
                    sMsgInfo = "El nombre de la tarjeta de almacenamiento vuelve a ser SDMMC. Efectue \"Reset\" para completar el cambio.";
                }
                
                frmMsg frmRes = new frmMsg(sMsgPregunta, true);
                if (frmRes.ShowDialog() == DialogResult.Yes) {
                    // The dialog text was chosen from the same flag, so the question matches the
                    // direction of the change.
                    if (bEncontrado)
                        rk.SetValue("My Documents", @"\My Documents");
                    else
                        rk.SetValue("My Documents", @"\SDMMC");

                    DoAutoResetEvent();
                    frmMsg frmRes2 = new frmMsg(sMsgInfo, false);
                    frmRes2.ShowDialog();
                    frmRes2.Dispose();
                }

                frmRes.Dispose();
                rk.Close();

            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Sets \SDMMC directly, with no dialog and no event pulse. Any error is silently ignored.
        /// </summary>
        public void RegMyDocuments(Boolean bNoQuestion) {
            try {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"System\Explorer\Shell Folders", true);
                rk.SetValue("My Documents", @"\SDMMC");

                rk.Close();
            } catch (Exception) { }
        }

        /// <summary>
        /// Deletes the whole backup tree recursively. A missing folder or any other error is
        /// ignored.
        /// </summary>
        public void EliminaBackup() {
            try {
                Directory.Delete(Varglo.sDirBackup, true);
            } catch { }
        }

        public void Copiar(string sDirOrigen, string sDirDestino, Boolean bIncluirDirOrigen, Boolean bCrearDirDestio) {
            // ¿Incluir el directorio origen en un subdir del directorio destino?
            // ¿Si el directorio destino no existe, crearlo?


            try {
                // If the source cannot be listed, fiArchivos is null and CopiarArchivos throws.
                // The outer catch then ends the call before any subfolders are copied.
                DirectoryInfo[] diCarpetas = Obtener_Carpetas(sDirOrigen);
                DirectoryInfo diDirOrigen = new DirectoryInfo(sDirOrigen);
                FileInfo[] fiArchivos = Obtener_Archivos(diDirOrigen.FullName);
                // Adding a separator and collapsing doubled ones normalises the destination. For
                // example, "" becomes "\", and both "B" and "B\" become "B\". The replacement also
                // collapses doubled separators inside the path.
                sDirDestino += @"\";
                sDirDestino = sDirDestino.Replace(@"\\", @"\");

                if (bCrearDirDestio) {
                    try {
                        Directory.CreateDirectory(sDirDestino);
                    } catch { }
                }

                if (bIncluirDirOrigen) {
                    try {
                        // Nests the copy under the source folder's last name. For example,
                        // \Program Files with destination B goes to B\Program Files\.
                        Directory.CreateDirectory(sDirDestino + diDirOrigen.Name);
                    } catch { }
                    sDirDestino += diDirOrigen.Name + @"\";
                }

                CopiarArchivos(fiArchivos, sDirDestino);
                CopiarArchivosDir(diCarpetas, sDirDestino);
            } catch { }
        }

        public void CopiarArchivosDir(DirectoryInfo[] diCarpetas, string sDirDestino) {
            DirectoryInfo[] diSubCarpetas;
            FileInfo[] fiArchivos;
            // Each folder's files are copied before its subfolders, recursing with no depth limit.
            // Folders are created even when they end up empty. A folder that cannot be listed is
            // left empty, and the rest are still copied.
            for (int iDir = 0; iDir < diCarpetas.Length; iDir++) {
                try {
                    Directory.CreateDirectory(sDirDestino + diCarpetas[iDir].Name);
                } catch { }
                fiArchivos = Obtener_Archivos(diCarpetas[iDir].FullName);
                // Each level's destination is the parent destination plus the folder name and a
                // separator, so the tree layout is preserved.
                if (fiArchivos != null) CopiarArchivos(fiArchivos, sDirDestino + diCarpetas[iDir].Name + @"\");
                diSubCarpetas = Obtener_Carpetas(diCarpetas[iDir].FullName);
                if (diSubCarpetas != null && diSubCarpetas.Length > 0) CopiarArchivosDir(diSubCarpetas, sDirDestino + diCarpetas[iDir].Name + @"\");
            }  
        }

        /// <summary>
        /// fiArchivos must not be null. Existing files are overwritten, and iCopiados grows only
        /// after a copy succeeds, so failed files are skipped without being counted.
        /// </summary>
        public void CopiarArchivos(FileInfo[] fiArchivos, string sDirDestino) {
            for (int iArchivo = 0; iArchivo < fiArchivos.Length; iArchivo++) {
                try {
                    fiArchivos[iArchivo].CopyTo(sDirDestino + fiArchivos[iArchivo].Name, true);
                    iCopiados++;
                } catch { }
            }
        }



    }
}
