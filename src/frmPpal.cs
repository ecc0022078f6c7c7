/*
 * Main full-screen launcher: a background picture split into a three-by-two grid of click zones,
 * whose actions depend on the current page held in Varglo.Activo. Startup is deferred:
 * frmPpal_Load shows a loading text and starts a 1 ms timer, and its first tick runs
 * InicializaAplic after the form has been shown. That method builds the helpers and subforms,
 * loads parameters and optionally restores a backup. It then reveals the clock and battery
 * controls, enables the picture and starts the one-second timer that drives fechaHora. Clicks on
 * pcFondo are located with EnZona; some cells launch programs or dialogs through Funciones, others
 * switch Varglo.Activo and swap the background image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace wceStart
{
    public class frmPpal : Form
    {
        private IContainer components;
        private PictureBox pcFondo;
        private Label laFecha;
        private Label laHora;
        private Timer timer1;
        private OpenNETCF.Windows.Forms.BatteryLife batteryLife1;
        private Panel panel1;
        private OpenNETCF.Windows.Forms.ProgressBar2 pbBattery;
        private OpenNETCF.Windows.Forms.PictureBox2 picBattery;
        private Timer timer2;

        /// <summary>
        /// These helpers and subforms stay null until InicializaAplic runs; pcFondo is created
        /// disabled, so its click handler cannot reach them earlier.
        /// </summary>
        private Constantes clsCon;
        private Funciones clsFun;
        private frmOtros fmOtros;
        private frmVolumen fmVolumen;
        /// <summary>
        /// Vertical offset added to every click zone, matching pcFondo's top edge at y=6.
        /// </summary>
        private int posY = 6;

        public frmPpal()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pcFondo = new PictureBox();
            this.laFecha = new Label();
            this.laHora = new Label();
            this.timer1 = new Timer();
            this.batteryLife1 = new OpenNETCF.Windows.Forms.BatteryLife();
            this.panel1 = new Panel();
            this.pbBattery = new OpenNETCF.Windows.Forms.ProgressBar2();
            this.picBattery = new OpenNETCF.Windows.Forms.PictureBox2();
            this.timer2 = new Timer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcFondo
            // 
            this.pcFondo.Enabled = false;
            this.pcFondo.Location = new Point(0, 6);
            this.pcFondo.Name = "pcFondo";
            this.pcFondo.Size = new Size(319, 233);
            this.pcFondo.Click += new EventHandler(this.pcFondo_Click);
            // 
            // laFecha
            // 
            this.laFecha.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.laFecha.ForeColor = SystemColors.ActiveCaptionText;
            this.laFecha.Location = new Point(10, 2);
            this.laFecha.Name = "laFecha";
            this.laFecha.Size = new Size(197, 19);
            // 
            // laHora
            // 
            this.laHora.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.laHora.ForeColor = SystemColors.ActiveCaptionText;
            this.laHora.Location = new Point(110, 2);
            this.laHora.Name = "laHora";
            this.laHora.Size = new Size(100, 19);
            this.laHora.TextAlign = ContentAlignment.TopCenter;
            this.laHora.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // batteryLife1
            // 
            this.batteryLife1.BackColor = Color.SteelBlue;
            this.batteryLife1.Location = new Point(233, 220);
            this.batteryLife1.Name = "batteryLife1";
            this.batteryLife1.PercentageBarColor = Color.MediumTurquoise;
            this.batteryLife1.Size = new Size(81, 15);
            this.batteryLife1.TabIndex = 3;
            this.batteryLife1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.pbBattery);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(319, 22);
            // 
            // pbBattery
            // 
            this.pbBattery.BackColor = Color.SlateGray;
            this.pbBattery.BarColor = Color.CornflowerBlue;
            this.pbBattery.BarGradientColor = Color.FromArgb(192, 255, 255);
            this.pbBattery.BorderColor = Color.LightSeaGreen;
            this.pbBattery.Font = new Font("Arial", 1F, FontStyle.Regular);
            this.pbBattery.ForeColor = SystemColors.ActiveCaptionText;
            this.pbBattery.Location = new Point(231, 3);
            this.pbBattery.Maximum = 100;
            this.pbBattery.Name = "pbBattery";
            this.pbBattery.ShowPercentValueText = true;
            this.pbBattery.ShowValueText = false;
            this.pbBattery.Size = new Size(81, 16);
            this.pbBattery.TabIndex = 0;
            this.pbBattery.TabStop = false;
            this.pbBattery.Value = 0;
            this.pbBattery.Visible = false;
            // 
            // picBattery
            // 
            this.picBattery.Location = new Point(210, 2);
            this.picBattery.Name = "picBattery";
            this.picBattery.Size = new Size(19, 18);
            this.picBattery.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Interval = 1;
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            // 
            // frmPpal
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.SteelBlue;
            this.ClientSize = new Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.laHora);
            this.Controls.Add(this.picBattery);
            this.Controls.Add(this.batteryLife1);
            this.Controls.Add(this.laFecha);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pcFondo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmPpal";
            this.Text = "GStart";
            this.TopMost = true;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmPpal_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Tests whether the current mouse position lies inside an inclusive rectangle, with both y
        /// bounds shifted down by posY. Control.MousePosition is in screen coordinates and is
        /// compared directly, so the zones line up with pcFondo only while the form fills the
        /// screen from the top-left corner. Example: EnZona(5, 100, 30, 110) accepts x 5..100 and y
        /// 36..116.
        /// </summary>
        private bool EnZona(int xMin, int xMax, int yMin, int yMax)
        {
            Point pos = Control.MousePosition;
            return pos.X >= xMin && pos.X <= xMax && pos.Y >= yMin + posY && pos.Y <= yMax + posY;
        }

        /// <summary>
        /// Zones are tested in order and the first hit returns, so a click runs at most one action.
        /// Before the offset, the rows are y 30..110 and 120..202 and the columns are x 5..100,
        /// 110..205 and 215..310. Points in the gaps, such as x 101..109 or y 117..125 after the
        /// offset, do nothing. Inside a cell, Varglo.Activo selects the action, and a page with no
        /// branch there ignores the click.
        /// </summary>
        private void pcFondo_Click(object sender, EventArgs e)
        {
            if (EnZona(5, 100, 30, 110))
            {
                if (Varglo.Activo == Constantes.Activo.Principal)
                {
                    clsFun.btGPS_Click(this);
                }
                else if (Varglo.Activo == Constantes.Activo.Media)
                {
                    clsFun.EjecutaAplic(Varglo.sSelreraVideo, false);
                }
                else if (Varglo.Activo == Constantes.Activo.Juegos)
                {
                    clsFun.EjecutaAplic(Varglo.sSelreraBubbles, false);
                }
                else if (Varglo.Activo == Constantes.Activo.Config)
                {
                    // fmVolumen is one shared instance shown modally on each click; afterwards the
                    // background is set back to the Config page image.
                    fmVolumen.ShowDialog();
                    pcFondo.Image = Properties.Resources.gConfig;
                }
                else if (Varglo.Activo == Constantes.Activo.Sistem)
                {
                    clsFun.btGPStools_Click();
                    pcFondo.Image = Properties.Resources.gSistem;
                }
                return;
            }

            if (EnZona(110, 205, 30, 110))
            {
                if (Varglo.Activo == Constantes.Activo.Principal)
                {
                    clsFun.btGPSTomTom_Click();
                }
                else if (Varglo.Activo == Constantes.Activo.Media)
                {
                    clsFun.EjecutaAplic(Varglo.sSelreraAudio, false);
                }
                else if (Varglo.Activo == Constantes.Activo.Juegos)
                {
                    clsFun.EjecutaAplic(Varglo.sSelreraBreakout, false);
                }
                else if (Varglo.Activo == Constantes.Activo.Config)
                {
                    // Each Config hint shows a modal message first and starts the control panel
                    // only after it is dismissed.
                    frmMsg msgBrillo = new frmMsg("Para cambiar el brillo diríjase al panel de control y haga doble clic sobre \"Backlight Control\".", false);
                    msgBrillo.ShowDialog();
                    msgBrillo.Dispose();
                    clsFun.EjecutaAplic("control.exe", false);
                }
                else if (Varglo.Activo == Constantes.Activo.Sistem)
                {
                    clsFun.BackupArchivos();
                }
                return;
            }

            if (EnZona(215, 310, 30, 110))
            {
                if (Varglo.Activo == Constantes.Activo.Principal)
                {
                    clsFun.btPda_Click();
                }
                else if (Varglo.Activo == Constantes.Activo.Media)
                {
                    clsFun.EjecutaAplic(Varglo.sSelreraFoto, false);
                }
                else if (Varglo.Activo == Constantes.Activo.Juegos)
                {
                    clsFun.EjecutaAplic(Varglo.sSolitario, false);
                }
                else if (Varglo.Activo == Constantes.Activo.Config)
                {
                    frmMsg msgCalibrar = new frmMsg("Para calibrar la pantalla diríjase al panel de control y haga doble clic sobre \"Stylus\".", false);
                    msgCalibrar.ShowDialog();
                    msgCalibrar.Dispose();
                    clsFun.EjecutaAplic("control.exe", false);
                }
                else if (Varglo.Activo == Constantes.Activo.Sistem)
                {
                    // The restore runs only if the question dialog returns DialogResult.Yes;
                    // otherwise just the question form is disposed.
                    frmMsg msgPregunta = new frmMsg("¿Desea restaurar su dispositivo con los archivos del último?", true);
                    if (msgPregunta.ShowDialog() == DialogResult.Yes)
                    {
                        frmMsg msgRestaurando = new frmMsg("Restaurando...\n\r\n\rPor favor, no apague el dispositivo.", false);
                        msgRestaurando.QuitarBotones();
                        // Shown non-modally and repainted so the message is visible before the
                        // blocking Restaurar call. It is closed once Restaurar returns, and
                        // iCopiados is then read for the result text.
                        msgRestaurando.Show();
                        msgRestaurando.Refresh();
                        clsFun.Restaurar();
                        msgRestaurando.Close();
                        msgRestaurando.Dispose();
                        frmMsg msgResultado = new frmMsg("Restauración correcta.\n\r\n\r" + clsFun.iCopiados.ToString() + " archivos copiados", false);
                        msgResultado.ShowDialog();
                        msgResultado.Dispose();
                    }
                    msgPregunta.Dispose();
                }
                return;
            }

            if (EnZona(5, 100, 120, 202))
            {
                if (Varglo.Activo == Constantes.Activo.Principal)
                {
                    pcFondo.Image = Properties.Resources.gMedia;
                    Varglo.Activo = Constantes.Activo.Media;
                }
                else if (Varglo.Activo == Constantes.Activo.Media)
                {
                    clsFun.EjecutaAplic(Varglo.sSelreraCalc, false);
                }
                else if (Varglo.Activo == Constantes.Activo.Config)
                {
                    frmMsg msgHora = new frmMsg("Para cambiar la zona horaria diríjase al panel de control y haga doble clic sobre \"Date/Time\".", false);
                    msgHora.ShowDialog();
                    msgHora.Dispose();
                    clsFun.EjecutaAplic("control.exe", false);
                }
                else if (Varglo.Activo == Constantes.Activo.Sistem)
                {
                    clsFun.RegMyDocuments();
                }
                return;
            }

            // This cell moves forward a page: Principal to Config, Media to Juegos, Config to
            // Sistem. On Sistem it shows an about box built from Constantes strings.
            if (EnZona(110, 205, 120, 202))
            {
                if (Varglo.Activo == Constantes.Activo.Principal)
                {
                    pcFondo.Image = Properties.Resources.gConfig;
                    Varglo.Activo = Constantes.Activo.Config;
                }
                else if (Varglo.Activo == Constantes.Activo.Media)
                {
                    pcFondo.Image = Properties.Resources.gJuegos;
                    Varglo.Activo = Constantes.Activo.Juegos;
                }
                else if (Varglo.Activo == Constantes.Activo.Config)
                {
                    pcFondo.Image = Properties.Resources.gSistem;
                    Varglo.Activo = Constantes.Activo.Sistem;
                }
                else if (Varglo.Activo == Constantes.Activo.Sistem)
                {
                    frmMsg msgAcerca = new frmMsg(clsCon.sVersion + "\n\r" + clsCon.sFechaVersion + "\n\r" + clsCon.sWeb + "\n\r©welsavik-productions,2008", false);
                    msgAcerca.ShowDialog();
                    msgAcerca.Dispose();
                }
                return;
            }

            // This cell steps back a page: Media and Config return to Principal, Juegos to Media,
            // Sistem to Config. On Principal it opens the other-programs form. As the last check
            // it needs no return.
            if (EnZona(215, 310, 120, 202))
            {
                if (Varglo.Activo == Constantes.Activo.Principal)
                {
                    // IniciaOtros is called before each modal display of the shared fmOtros
                    // instance.
                    fmOtros.IniciaOtros();
                    fmOtros.ShowDialog();
                }
                else if (Varglo.Activo == Constantes.Activo.Media)
                {
                    pcFondo.Image = Properties.Resources.gPrincipal;
                    Varglo.Activo = Constantes.Activo.Principal;
                }
                else if (Varglo.Activo == Constantes.Activo.Juegos)
                {
                    pcFondo.Image = Properties.Resources.gMedia;
                    Varglo.Activo = Constantes.Activo.Media;
                }
                else if (Varglo.Activo == Constantes.Activo.Config)
                {
                    pcFondo.Image = Properties.Resources.gPrincipal;
                    Varglo.Activo = Constantes.Activo.Principal;
                }
                else if (Varglo.Activo == Constantes.Activo.Sistem)
                {
                    pcFondo.Image = Properties.Resources.gConfig;
                    Varglo.Activo = Constantes.Activo.Config;
                }
            }
        }

        /// <summary>
        /// Runs once, from the first timer2 tick. Helpers are created before CargarParametros and
        /// the reset branch, which use clsFun. The clock, battery controls, pcFondo and timer1 are
        /// turned on only after every earlier step succeeds; until then the form shows only its
        /// loading state.
        /// </summary>
        private void InicializaAplic()
        {
            // If a step throws, the remaining steps are skipped, the error is shown, and the
            // finally block still restores the default cursor.
            try
            {
                clsCon = new Constantes();
                clsFun = new Funciones();
                fmOtros = new frmOtros();
                fmVolumen = new frmVolumen();
                clsFun.CargarParametros();
                // When Varglo.bVieneReset is set, a backup restore runs before anything else.
                // laFecha serves as a status line and Refresh forces it to paint, because the UI
                // thread is blocked during Restaurar. fechaHora later replaces that text with the
                // date.
                if (Varglo.bVieneReset)
                {
                    laFecha.Text = "Restaurando Backup...";
                    this.Refresh();
                    clsFun.Restaurar();
                    laFecha.Text = clsFun.iCopiados.ToString() + " archivos restaurados";
                    this.Refresh();
                    // chgReg.gst works as a one-shot marker: RegMyDocuments(true) runs only while
                    // the file exists, and the file is then deleted so later resets skip this
                    // step.
                    if (File.Exists("\\ResidentFlash\\chgReg.gst"))
                    {
                        clsFun.RegMyDocuments(true);
                        File.Delete("\\ResidentFlash\\chgReg.gst");
                    }
                    clsFun.CambiarConfiguracionRegional();
                }
                fechaHora();
                // Overwrites any existing desktop shortcut; any failure here is ignored so it
                // cannot abort the rest of startup.
                try
                {
                    File.Copy("\\ResidentFlash\\GStart.lnk", "\\Windows\\Desktop\\GStart.lnk", true);
                }
                catch
                {
                }
                laHora.Visible = true;
                picBattery.Visible = true;
                pcFondo.Image = Properties.Resources.gPrincipal;
                pcFondo.Enabled = true;
                pbBattery.Visible = true;
                timer1.Enabled = true;
                // The form stays topmost while loading and is released here, so windows of
                // programs launched from the menu can come in front of it.
                TopMost = false;
                this.Refresh();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled before the call so this 1 ms timer fires only once and InicializaAplic
            // never runs a second time.
            timer2.Enabled = false;
            InicializaAplic();
        }

        private void frmPpal_Load(object sender, EventArgs e)
        {
            laFecha.Text = "Cargando...";
            timer2.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            fechaHora();
        }

        /// <summary>
        /// Called once at the end of startup so the strip is filled at once, then on every timer1
        /// tick. Charging overrides the level colors, any other unmatched status keeps the previous
        /// bar color, and exceptions are swallowed so the next tick simply tries again.
        /// </summary>
        private void fechaHora()
        {
            try
            {
                laFecha.Text = DateTime.Now.ToString("dd/MM/yyyy");
                laHora.Text = DateTime.Now.ToString("HH:mm:ss");
                // The percentage is cast to int for a bar whose Maximum is 100. If this assignment
                // throws, the icon and color updates for this tick are skipped as well.
                pbBattery.Value = (int)batteryLife1.PowerStatus.BatteryLifePercent;
                if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.Charging)
                {
                    picBattery.Image = Properties.Resources.battery2;
                    pbBattery.BarColor = Color.SpringGreen;
                }
                else
                {
                    picBattery.Image = Properties.Resources.battery1;
                    if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.High)
                    {
                        pbBattery.BarColor = Color.CornflowerBlue;
                    }
                    else if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.Low)
                    {
                        pbBattery.BarColor = Color.Gold;
                    }
                    else if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.Critical)
                    {
                        pbBattery.BarColor = Color.Red;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
