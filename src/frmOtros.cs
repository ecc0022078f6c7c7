using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace wceStart
{
    /// <summary>
    /// Page of the five external applications that GStart.ini names, in the main menu's zones: 1, 2
    /// and 3 on the top row, 4 and 5 on the bottom row. The bottom-right zone closes the page.
    /// </summary>
    public partial class frmOtros : frmBase
    {
        public frmOtros()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before every ShowDialog, so a changed setting shows the next time. A picture file
        /// that does not exist leaves its zone without picture.
        /// </summary>
        public void IniciaOtros()
        {
            Label[] laAplic = { laAplic1, laAplic2, laAplic3, laAplic4, laAplic5 };
            PictureBox[] picAplic = { picAplic1, picAplic2, picAplic3, picAplic4, picAplic5 };
            string[] sNomAplic = { Varglo.sNomAplic1, Varglo.sNomAplic2, Varglo.sNomAplic3, Varglo.sNomAplic4, Varglo.sNomAplic5 };
            string[] sIcoAplic = { Varglo.sIcoAplic1, Varglo.sIcoAplic2, Varglo.sIcoAplic3, Varglo.sIcoAplic4, Varglo.sIcoAplic5 };
            for (int i = 0; i < laAplic.Length; i++)
            {
                laAplic[i].Text = sNomAplic[i];
                // Read as a stream, so that device paths such as \SDMMC\imgAplic1.jpg are found
                // where MONO_IOMAP maps them, and copied to a 32-bit bitmap: libgdiplus draws a
                // 24-bit picture, as a JPEG file is, as nothing at its own size.
                if (File.Exists(sIcoAplic[i]))
                    using (Image imagen = Image.FromStream(new MemoryStream(File.ReadAllBytes(sIcoAplic[i]))))
                        picAplic[i].Image = new Bitmap(imagen);
                else
                    picAplic[i].Image = null;
            }
        }

        /// <summary>
        /// Same test as the main menu: the last pointer position in screen coordinates, with
        /// inclusive bounds, Y bounds relative to the picture.
        /// </summary>
        private bool EnZona(int xMin, int xMax, int yMin, int yMax)
        {
            Point pos = Control.MousePosition;
            return pos.X >= xMin && pos.X <= xMax && pos.Y >= yMin + posY && pos.Y <= yMax + posY;
        }

        /// <summary>
        /// The pictures and names call this too, so a tap on them counts as a tap in their zone.
        /// </summary>
        private void pcFondo_Click(object sender, EventArgs e)
        {
            if (EnZona(5, 100, 30, 110))
                clsFun.EjecutaAplic(Varglo.sAplic1, false);
            else if (EnZona(110, 205, 30, 110))
                clsFun.EjecutaAplic(Varglo.sAplic2, false);
            else if (EnZona(215, 310, 30, 110))
                clsFun.EjecutaAplic(Varglo.sAplic3, false);
            else if (EnZona(5, 100, 120, 202))
                clsFun.EjecutaAplic(Varglo.sAplic4, false);
            else if (EnZona(110, 205, 120, 202))
                clsFun.EjecutaAplic(Varglo.sAplic5, false);
            else if (EnZona(215, 310, 120, 202))
                Close();
        }
    }
}
