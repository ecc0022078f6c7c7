namespace wceStart
{
    partial class frmMsg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMsg));
            this.laMensaje = new System.Windows.Forms.Label();
            this.picSi = new OpenNETCF.Windows.Forms.PictureBox2();
            this.picNo = new OpenNETCF.Windows.Forms.PictureBox2();
            this.picAceptar = new OpenNETCF.Windows.Forms.PictureBox2();
            this.picIncrem = new OpenNETCF.Windows.Forms.PictureBox2();
            this.picNuevo = new OpenNETCF.Windows.Forms.PictureBox2();
            this.SuspendLayout();
            // 
            // laMensaje
            // 
            this.laMensaje.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.laMensaje.ForeColor = System.Drawing.Color.White;
            this.laMensaje.Location = new System.Drawing.Point(5, 37);
            this.laMensaje.Name = "laMensaje";
            this.laMensaje.Size = new System.Drawing.Size(310, 114);
            this.laMensaje.Text = "Uno\r\ndos\r\ntres\r\ncuatro";
            this.laMensaje.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picSi
            // 
            this.picSi.Image = ((System.Drawing.Image)(resources.GetObject("picSi.Image")));
            this.picSi.Location = new System.Drawing.Point(39, 143);
            this.picSi.Name = "picSi";
            this.picSi.Size = new System.Drawing.Size(100, 50);
            this.picSi.Click += new System.EventHandler(this.picSi_Click);
            // 
            // picNo
            // 
            this.picNo.Image = ((System.Drawing.Image)(resources.GetObject("picNo.Image")));
            this.picNo.Location = new System.Drawing.Point(179, 143);
            this.picNo.Name = "picNo";
            this.picNo.Size = new System.Drawing.Size(100, 50);
            this.picNo.Click += new System.EventHandler(this.picNo_Click);
            // 
            // picAceptar
            // 
            this.picAceptar.Image = ((System.Drawing.Image)(resources.GetObject("picAceptar.Image")));
            this.picAceptar.Location = new System.Drawing.Point(111, 143);
            this.picAceptar.Name = "picAceptar";
            this.picAceptar.Size = new System.Drawing.Size(100, 50);
            this.picAceptar.Click += new System.EventHandler(this.picAceptar_Click);
            // 
            // picIncrem
            // 
            this.picIncrem.Image = ((System.Drawing.Image)(resources.GetObject("picIncrem.Image")));
            this.picIncrem.Location = new System.Drawing.Point(39, 143);
            this.picIncrem.Name = "picIncrem";
            this.picIncrem.Size = new System.Drawing.Size(100, 50);
            this.picIncrem.Visible = false;
            this.picIncrem.Click += new System.EventHandler(this.picIncrem_Click);
            // 
            // picNuevo
            // 
            this.picNuevo.Image = ((System.Drawing.Image)(resources.GetObject("picNuevo.Image")));
            this.picNuevo.Location = new System.Drawing.Point(179, 143);
            this.picNuevo.Name = "picNuevo";
            this.picNuevo.Size = new System.Drawing.Size(100, 50);
            this.picNuevo.Visible = false;
            this.picNuevo.Click += new System.EventHandler(this.picNuevo_Click);
            // 
            // frmMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.picNuevo);
            this.Controls.Add(this.picIncrem);
            this.Controls.Add(this.picNo);
            this.Controls.Add(this.picSi);
            this.Controls.Add(this.picAceptar);
            this.Controls.Add(this.laMensaje);
            this.Name = "frmMsg";
            this.Text = "frmMsg";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label laMensaje;
        private OpenNETCF.Windows.Forms.PictureBox2 picSi;
        private OpenNETCF.Windows.Forms.PictureBox2 picNo;
        private OpenNETCF.Windows.Forms.PictureBox2 picAceptar;
        public int Resultado;
        private OpenNETCF.Windows.Forms.PictureBox2 picIncrem;
        private OpenNETCF.Windows.Forms.PictureBox2 picNuevo;






    }

}
