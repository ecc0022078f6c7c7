namespace wceStart
{
    partial class frmOtros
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
            this.pcFondo = new System.Windows.Forms.PictureBox();
            this.picAplic1 = new System.Windows.Forms.PictureBox();
            this.laAplic1 = new System.Windows.Forms.Label();
            this.picAplic2 = new System.Windows.Forms.PictureBox();
            this.laAplic2 = new System.Windows.Forms.Label();
            this.picAplic3 = new System.Windows.Forms.PictureBox();
            this.laAplic3 = new System.Windows.Forms.Label();
            this.picAplic4 = new System.Windows.Forms.PictureBox();
            this.laAplic4 = new System.Windows.Forms.Label();
            this.picAplic5 = new System.Windows.Forms.PictureBox();
            this.laAplic5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pcFondo
            // 
            this.pcFondo.Location = new System.Drawing.Point(0, 6);
            this.pcFondo.Name = "pcFondo";
            this.pcFondo.Size = new System.Drawing.Size(319, 233);
            this.pcFondo.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // picAplic1
            // 
            this.picAplic1.Location = new System.Drawing.Point(29, 40);
            this.picAplic1.Name = "picAplic1";
            this.picAplic1.Size = new System.Drawing.Size(48, 48);
            this.picAplic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAplic1.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // laAplic1
            // 
            this.laAplic1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.laAplic1.ForeColor = System.Drawing.Color.White;
            this.laAplic1.Location = new System.Drawing.Point(5, 92);
            this.laAplic1.Name = "laAplic1";
            this.laAplic1.Size = new System.Drawing.Size(96, 20);
            this.laAplic1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.laAplic1.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // picAplic2
            // 
            this.picAplic2.Location = new System.Drawing.Point(134, 40);
            this.picAplic2.Name = "picAplic2";
            this.picAplic2.Size = new System.Drawing.Size(48, 48);
            this.picAplic2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAplic2.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // laAplic2
            // 
            this.laAplic2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.laAplic2.ForeColor = System.Drawing.Color.White;
            this.laAplic2.Location = new System.Drawing.Point(110, 92);
            this.laAplic2.Name = "laAplic2";
            this.laAplic2.Size = new System.Drawing.Size(96, 20);
            this.laAplic2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.laAplic2.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // picAplic3
            // 
            this.picAplic3.Location = new System.Drawing.Point(239, 40);
            this.picAplic3.Name = "picAplic3";
            this.picAplic3.Size = new System.Drawing.Size(48, 48);
            this.picAplic3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAplic3.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // laAplic3
            // 
            this.laAplic3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.laAplic3.ForeColor = System.Drawing.Color.White;
            this.laAplic3.Location = new System.Drawing.Point(215, 92);
            this.laAplic3.Name = "laAplic3";
            this.laAplic3.Size = new System.Drawing.Size(96, 20);
            this.laAplic3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.laAplic3.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // picAplic4
            // 
            this.picAplic4.Location = new System.Drawing.Point(29, 130);
            this.picAplic4.Name = "picAplic4";
            this.picAplic4.Size = new System.Drawing.Size(48, 48);
            this.picAplic4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAplic4.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // laAplic4
            // 
            this.laAplic4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.laAplic4.ForeColor = System.Drawing.Color.White;
            this.laAplic4.Location = new System.Drawing.Point(5, 182);
            this.laAplic4.Name = "laAplic4";
            this.laAplic4.Size = new System.Drawing.Size(96, 20);
            this.laAplic4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.laAplic4.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // picAplic5
            // 
            this.picAplic5.Location = new System.Drawing.Point(134, 130);
            this.picAplic5.Name = "picAplic5";
            this.picAplic5.Size = new System.Drawing.Size(48, 48);
            this.picAplic5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAplic5.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // laAplic5
            // 
            this.laAplic5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.laAplic5.ForeColor = System.Drawing.Color.White;
            this.laAplic5.Location = new System.Drawing.Point(110, 182);
            this.laAplic5.Name = "laAplic5";
            this.laAplic5.Size = new System.Drawing.Size(96, 20);
            this.laAplic5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.laAplic5.Click += new System.EventHandler(this.pcFondo_Click);
            // 
            // frmOtros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.picAplic1);
            this.Controls.Add(this.laAplic1);
            this.Controls.Add(this.picAplic2);
            this.Controls.Add(this.laAplic2);
            this.Controls.Add(this.picAplic3);
            this.Controls.Add(this.laAplic3);
            this.Controls.Add(this.picAplic4);
            this.Controls.Add(this.laAplic4);
            this.Controls.Add(this.picAplic5);
            this.Controls.Add(this.laAplic5);
            this.Controls.Add(this.pcFondo);
            this.Name = "frmOtros";
            this.Text = "GStart";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pcFondo;
        Funciones clsFun = new Funciones();
        int posY=6;
        private System.Windows.Forms.PictureBox picAplic1;
        private System.Windows.Forms.Label laAplic1;
        private System.Windows.Forms.PictureBox picAplic2;
        private System.Windows.Forms.Label laAplic2;
        private System.Windows.Forms.PictureBox picAplic3;
        private System.Windows.Forms.Label laAplic3;
        private System.Windows.Forms.PictureBox picAplic4;
        private System.Windows.Forms.Label laAplic4;
        private System.Windows.Forms.PictureBox picAplic5;
        private System.Windows.Forms.Label laAplic5;

    }
}
