namespace wceStart
{
    partial class frmVolumen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVolumen));
            this.pcFondo = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.picBattery = new OpenNETCF.Windows.Forms.PictureBox2();
            this.laFecha = new System.Windows.Forms.Label();
            this.pbBattery = new OpenNETCF.Windows.Forms.ProgressBar2();
            this.laHora = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.batteryLife1 = new OpenNETCF.Windows.Forms.BatteryLife();
            this.soundPlayer1 = new OpenNETCF.Media.SoundPlayer();
            this.pbVolum = new OpenNETCF.Windows.Forms.ProgressBar2();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcFondo
            // 
            this.pcFondo.Image = ((System.Drawing.Image)(resources.GetObject("pcFondo.Image")));
            this.pcFondo.Location = new System.Drawing.Point(0, 6);
            this.pcFondo.Name = "pcFondo";
            this.pcFondo.Size = new System.Drawing.Size(319, 233);
            this.pcFondo.DoubleClick += new System.EventHandler(this.pcFondo_DoubleClick);
            this.pcFondo.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // picBattery
            // 
            this.picBattery.Image = ((System.Drawing.Image)(resources.GetObject("picBattery.Image")));
            this.picBattery.Location = new System.Drawing.Point(210, 2);
            this.picBattery.Name = "picBattery";
            this.picBattery.Size = new System.Drawing.Size(19, 18);
            // 
            // laFecha
            // 
            this.laFecha.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.laFecha.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.laFecha.Location = new System.Drawing.Point(2, 2);
            this.laFecha.Name = "laFecha";
            this.laFecha.Size = new System.Drawing.Size(104, 19);
            this.laFecha.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbBattery
            // 
            this.pbBattery.BackColor = System.Drawing.Color.SlateGray;
            this.pbBattery.BarColor = System.Drawing.Color.CornflowerBlue;
            this.pbBattery.BarGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pbBattery.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.pbBattery.Font = new System.Drawing.Font("Arial", 1F, System.Drawing.FontStyle.Regular);
            this.pbBattery.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pbBattery.Location = new System.Drawing.Point(231, 3);
            this.pbBattery.Maximum = 100;
            this.pbBattery.Name = "pbBattery";
            this.pbBattery.ShowPercentValueText = true;
            this.pbBattery.ShowValueText = false;
            this.pbBattery.Size = new System.Drawing.Size(81, 16);
            this.pbBattery.TabIndex = 0;
            this.pbBattery.TabStop = false;
            this.pbBattery.Value = 0;
            // 
            // laHora
            // 
            this.laHora.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.laHora.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.laHora.Location = new System.Drawing.Point(110, 2);
            this.laHora.Name = "laHora";
            this.laHora.Size = new System.Drawing.Size(100, 19);
            this.laHora.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.pbBattery);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 22);
            // 
            // batteryLife1
            // 
            this.batteryLife1.BackColor = System.Drawing.Color.SteelBlue;
            this.batteryLife1.Location = new System.Drawing.Point(231, 220);
            this.batteryLife1.Name = "batteryLife1";
            this.batteryLife1.PercentageBarColor = System.Drawing.Color.MediumTurquoise;
            this.batteryLife1.Size = new System.Drawing.Size(81, 15);
            this.batteryLife1.TabIndex = 16;
            this.batteryLife1.Visible = false;
            // 
            // soundPlayer1
            // 
            this.soundPlayer1.SoundLocation = "\\\\SDMMC\\\\1.wav";
            // 
            // pbVolum
            // 
            this.pbVolum.BackColor = System.Drawing.Color.CornflowerBlue;
            this.pbVolum.BarColor = System.Drawing.Color.DarkOrange;
            this.pbVolum.BarGradientColor = System.Drawing.Color.Yellow;
            this.pbVolum.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.pbVolum.Enabled = false;
            this.pbVolum.Font = new System.Drawing.Font("Arial", 1F, System.Drawing.FontStyle.Regular);
            this.pbVolum.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pbVolum.Location = new System.Drawing.Point(77, 68);
            this.pbVolum.Maximum = 100;
            this.pbVolum.Name = "pbVolum";
            this.pbVolum.ShowPercentValueText = true;
            this.pbVolum.ShowValueText = false;
            this.pbVolum.Size = new System.Drawing.Size(165, 27);
            this.pbVolum.TabIndex = 22;
            this.pbVolum.TabStop = false;
            this.pbVolum.Value = 50;
            // 
            // frmVolumen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pbVolum);
            this.Controls.Add(this.batteryLife1);
            this.Controls.Add(this.picBattery);
            this.Controls.Add(this.laFecha);
            this.Controls.Add(this.laHora);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pcFondo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmVolumen";
            this.Text = "GStart";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmVolumen_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pcFondo;
        Constantes clsCon = new Constantes();
        Funciones clsFun = new Funciones();
        int posY=6;
        private System.Windows.Forms.Timer timer1;
        private OpenNETCF.Windows.Forms.PictureBox2 picBattery;
        private System.Windows.Forms.Label laFecha;
        private OpenNETCF.Windows.Forms.ProgressBar2 pbBattery;
        private System.Windows.Forms.Label laHora;
        private System.Windows.Forms.Panel panel1;
        private OpenNETCF.Windows.Forms.BatteryLife batteryLife1;
        private OpenNETCF.Media.SoundPlayer soundPlayer1;
        private OpenNETCF.Windows.Forms.ProgressBar2 pbVolum;



    }
}
