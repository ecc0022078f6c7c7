/*
 * Full-screen borderless form that shows the date, time and battery state in a top strip,
 * refreshed once per second by a timer. Each tick calls fechaHora, which reads the hidden
 * BatteryLife control's power status. It sets the progress bar to the charge percentage and picks
 * the battery icon and bar color from the charge status.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wceStart
{
    public class frmBase : Form
    {
        private IContainer components;
        /// <summary>
        /// Enabled in InitializeComponent, so ticks start as soon as the form exists; the date and
        /// time labels stay empty until the first tick, about a second later.
        /// </summary>
        private Timer timer1;
        private OpenNETCF.Windows.Forms.PictureBox2 picBattery;
        private Label laFecha;
        private OpenNETCF.Windows.Forms.ProgressBar2 pbBattery;
        private Label laHora;
        private Panel panel1;
        private OpenNETCF.Windows.Forms.BatteryLife batteryLife1;

        private Constantes clsCon = new Constantes();
        private Funciones clsFun = new Funciones();
        private int posY = 6;

        public frmBase()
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBase));
            this.timer1 = new Timer();
            this.picBattery = new OpenNETCF.Windows.Forms.PictureBox2();
            this.laFecha = new Label();
            this.pbBattery = new OpenNETCF.Windows.Forms.ProgressBar2();
            this.laHora = new Label();
            this.panel1 = new Panel();
            this.batteryLife1 = new OpenNETCF.Windows.Forms.BatteryLife();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // picBattery
            // 
            this.picBattery.Image = (Image)resources.GetObject("picBattery.Image");
            this.picBattery.Location = new Point(210, 2);
            this.picBattery.Name = "picBattery";
            this.picBattery.Size = new Size(19, 18);
            // 
            // laFecha
            // 
            this.laFecha.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.laFecha.ForeColor = SystemColors.ActiveCaptionText;
            this.laFecha.Location = new Point(2, 2);
            this.laFecha.Name = "laFecha";
            this.laFecha.Size = new Size(104, 19);
            this.laFecha.TextAlign = ContentAlignment.TopCenter;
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
            // 
            // laHora
            // 
            this.laHora.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.laHora.ForeColor = SystemColors.ActiveCaptionText;
            this.laHora.Location = new Point(110, 2);
            this.laHora.Name = "laHora";
            this.laHora.Size = new Size(100, 19);
            this.laHora.TextAlign = ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.pbBattery);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(319, 22);
            // 
            // batteryLife1
            // 
            this.batteryLife1.BackColor = Color.SteelBlue;
            this.batteryLife1.Location = new Point(231, 220);
            this.batteryLife1.Name = "batteryLife1";
            this.batteryLife1.PercentageBarColor = Color.MediumTurquoise;
            this.batteryLife1.Size = new Size(81, 15);
            this.batteryLife1.TabIndex = 16;
            this.batteryLife1.Visible = false;
            // 
            // frmBase
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.SteelBlue;
            this.ClientSize = new Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.batteryLife1);
            this.Controls.Add(this.picBattery);
            this.Controls.Add(this.laFecha);
            this.Controls.Add(this.laHora);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmBase";
            this.Text = "GStart";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmBase_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void frmBase_Load(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            fechaHora();
        }

        /// <summary>
        /// Charging takes priority over the level colors, and any status other than High, Low or
        /// Critical keeps the bar color from an earlier tick. Any exception is swallowed, so a
        /// failed read leaves the strip unchanged and the next tick tries again.
        /// </summary>
        private void fechaHora()
        {
            try
            {
                laFecha.Text = DateTime.Now.ToString("dd/MM/yyyy");
                laHora.Text = DateTime.Now.ToString("HH:mm:ss");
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
