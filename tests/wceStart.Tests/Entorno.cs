using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wceStart.Tests
{
    /// <summary>
    /// What every test shares: a registry folder, a battery folder and a folder of programs on PATH
    /// made by the tests, the settings file beside wceStart.exe, taps and answers to the dialogs.
    /// </summary>
    static class Entorno
    {
        public static readonly string Raiz = Path.Combine(Path.GetTempPath(), "wceStart.Tests." + Process.GetCurrentProcess().Id);
        public static readonly string Programas = Path.Combine(Raiz, "bin");
        public static readonly string Marcas = Path.Combine(Raiz, "marcas");
        public static readonly string Bateria = Path.Combine(Raiz, "power", "BAT0");
        public static readonly string Registro = Path.Combine(Raiz, "registry");
        public static readonly string Ini = Path.Combine(Path.GetDirectoryName(typeof(Funciones).Assembly.Location), "GStart.ini");

        // Centres of the zones, in screen coordinates: columns X 5-100, 110-205, 215-310 and the
        // rows Y 30-110 and 120-202 below the picture's top at Y 6.
        public static readonly int[] X = { 52, 157, 262 };
        public static readonly int[] Y = { 76, 167 };

        static Entorno()
        {
            Directory.CreateDirectory(Programas);
            Directory.CreateDirectory(Marcas);
            Directory.CreateDirectory(Bateria);
            Clave(@"LocalMachine\nls", "DefaultLCID", "int", "1033");
            Clave(@"LocalMachine\nls\overrides", "LCID", "int", "1033");
            Clave(@"LocalMachine\system\explorer\shell folders", "My Documents", "string", @"\My Documents");
            // Read once by Mono at the first use of the registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registro);
            Environment.SetEnvironmentVariable("WCESTART_POWER_SUPPLY", Path.GetDirectoryName(Bateria));
            Environment.SetEnvironmentVariable("PATH", Programas + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Pila(75, "Discharging");
            AppDomain.CurrentDomain.ProcessExit += delegate { Directory.Delete(Raiz, true); };
        }

        public static void Preparar()
        {
            Varglo.Activo = Constantes.Activo.Principal;
            Varglo.bDebug = false;
            Varglo.bVieneReset = false;
            foreach (FieldInfo campo in typeof(Varglo).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (campo.FieldType == typeof(string)) campo.SetValue(null, "NULL");
        }

        private static void Clave(string psClave, string psNombre, string psTipo, string psValor)
        {
            string sCarpeta = Path.Combine(Registro, psClave.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(sCarpeta);
            File.WriteAllText(Path.Combine(sCarpeta, "values.xml"), "<values>\n<value name=\"" + psNombre + "\" type=\"" + psTipo + "\">" + psValor + "</value>\n</values>\n");
        }

        public static void Pila(int piCapacidad, string psEstado)
        {
            File.WriteAllText(Path.Combine(Bateria, "type"), "Battery\n");
            File.WriteAllText(Path.Combine(Bateria, "capacity"), piCapacidad + "\n");
            File.WriteAllText(Path.Combine(Bateria, "status"), psEstado + "\n");
        }

        /// <summary>
        /// Loads the settings file on a thread of its own; no dialog may open.
        /// </summary>
        public static void Cargar()
        {
            EnHilo(() =>
            {
                using (Respuestas respuestas = new Respuestas())
                {
                    Assert.True(new Funciones().CargarParametros());
                    Assert.Empty(respuestas.Textos);
                }
            });
        }

        /// <summary>
        /// The settings file that src/ ships.
        /// </summary>
        public static string IniDelProyecto()
        {
            string sCarpeta = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(sCarpeta, "src", "GStart.ini"))) sCarpeta = Path.GetDirectoryName(sCarpeta);
            return File.ReadAllText(Path.Combine(sCarpeta, "src", "GStart.ini"));
        }

        /// <summary>
        /// A program on PATH that leaves a mark when it runs; returns its full path.
        /// </summary>
        public static string Programa(string psNombre)
        {
            string sRuta = Path.Combine(Programas, psNombre);
            File.WriteAllText(sRuta, "#!/bin/sh\ntouch '" + Path.Combine(Marcas, psNombre) + "'\n");
            Modo("+x", sRuta);
            File.Delete(Path.Combine(Marcas, psNombre));
            return sRuta;
        }

        /// <summary>
        /// Waits up to five seconds for the program's mark, and takes it away.
        /// </summary>
        public static bool Corrio(string psNombre)
        {
            string sMarca = Path.Combine(Marcas, psNombre);
            for (int i = 0; i < 50 && !File.Exists(sMarca); i++) Thread.Sleep(100);
            bool bCorrio = File.Exists(sMarca);
            File.Delete(sMarca);
            return bCorrio;
        }

        /// <summary>
        /// Runs the test on a thread of its own, so that each one has its own message queue; Mono
        /// starts a form's timer only on a thread that has one already, as the program's has.
        /// </summary>
        public static void EnHilo(Action accion)
        {
            Exception error = null;
            Thread hilo = new Thread(() =>
            {
                try { Application.DoEvents(); accion(); }
                catch (Exception e) { error = e; }
            });
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            Assert.True(hilo.Join(60000), "the test did not end");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int capget(int[] cabecera, int[] datos);

        [DllImport("libc", SetLastError = true)]
        private static extern int capset(int[] cabecera, int[] datos);

        /// <summary>
        /// Runs the action on this thread with the permissions of the files' owner alone, even as
        /// root: without CAP_DAC_OVERRIDE and CAP_DAC_READ_SEARCH, a folder with mode 000 cannot be
        /// listed and a file in a folder with mode 555 cannot be deleted.
        /// </summary>
        public static void SinPermisos(Action accion)
        {
            int[] cabecera = { 0x20080522, 0 }, datos = new int[6];
            Assert.Equal(0, capget(cabecera, datos));
            int iEfectivas = datos[0];
            datos[0] &= ~6;
            Assert.Equal(0, capset(cabecera, datos));
            try { accion(); }
            finally { datos[0] = iEfectivas; capset(cabecera, datos); }
        }

        public static void Modo(string psModo, string psRuta)
        {
            Process.Start("chmod", psModo + " '" + psRuta + "'").WaitForExit();
        }

        private const BindingFlags Miembros = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>
        /// A private field of the object's class or of the form it derives from.
        /// </summary>
        public static object Campo(object o, string psNombre)
        {
            Type t = o.GetType();
            while (t.GetField(psNombre, Miembros) == null) t = t.BaseType;
            return t.GetField(psNombre, Miembros).GetValue(o);
        }

        public static void Llamar(object o, string psMetodo, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(psMetodo, Miembros) == null) t = t.BaseType;
            t.GetMethod(psMetodo, Miembros).Invoke(o, args);
        }

        /// <summary>
        /// A tap at screen (x, y) on the form's picture.
        /// </summary>
        public static void Tocar(Form f, int x, int y)
        {
            Cursor.Position = new Point(x, y);
            Llamar(f, "pcFondo_Click", f, EventArgs.Empty);
        }

        /// <summary>
        /// The menu after its start-up work, as frmPpal_Load leads to it.
        /// </summary>
        public static frmPpal Menu()
        {
            frmPpal f = new frmPpal();
            using (Respuestas respuestas = new Respuestas())
            {
                Llamar(f, "InicializaAplic");
                Assert.Empty(respuestas.Textos);
            }
            return f;
        }
    }

    /// <summary>
    /// Answers each modal dialog that opens while it lives, in order: "Si", "No", "Aceptar",
    /// "Nuevo" or "Increm" on a frmMsg (its picture's click), and closes a MessageBox. Textos
    /// holds what each dialog said.
    /// </summary>
    class Respuestas : IDisposable
    {
        public readonly List<string> Textos = new List<string>();
        private readonly Queue<string> respuestas;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Respuestas(params string[] psRespuestas)
        {
            respuestas = new Queue<string>(psRespuestas);
            timer.Interval = 100;
            timer.Tick += Responder;
            timer.Start();
        }

        private void Responder(object sender, EventArgs e)
        {
            foreach (Form f in new ArrayList(Application.OpenForms))
            {
                if (!f.Visible || !f.Modal) continue;
                if (f is frmMsg)
                {
                    Textos.Add(((Label)Entorno.Campo(f, "laMensaje")).Text);
                    Entorno.Llamar(f, "pic" + (respuestas.Count > 0 ? respuestas.Dequeue() : "Aceptar") + "_Click", f, EventArgs.Empty);
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    Textos.Add((string)Entorno.Campo(f, "msgbox_text"));
                    f.Close();
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
