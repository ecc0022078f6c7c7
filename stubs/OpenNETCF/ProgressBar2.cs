// Stand-in for OpenNETCF.Windows.Forms.ProgressBar2: on BackColor inside a BorderColor frame, a
// bar Value/Maximum wide in BarColor shading to BarGradientColor, and the value as text.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    public class ProgressBar2 : Control
    {
        private int iValue;
        private int iMaximum = 100;
        private Color cBarColor = Color.Blue;
        private Color cBarGradientColor = Color.White;
        private Color cBorderColor = Color.Black;

        public ProgressBar2()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Value
        {
            get { return iValue; }
            set { iValue = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return iMaximum; }
            set { iMaximum = value; Invalidate(); }
        }

        public Color BarColor
        {
            get { return cBarColor; }
            set { cBarColor = value; Invalidate(); }
        }

        public Color BarGradientColor
        {
            get { return cBarGradientColor; }
            set { cBarGradientColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return cBorderColor; }
            set { cBorderColor = value; Invalidate(); }
        }

        public bool ShowPercentValueText { get; set; }

        public bool ShowValueText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int iAncho = iMaximum > 0 ? (Width - 2) * iValue / iMaximum : 0;
            if (iAncho > 0)
            {
                Rectangle rBarra = new Rectangle(1, 1, iAncho, Height - 2);
                using (LinearGradientBrush brush = new LinearGradientBrush(rBarra, cBarColor, cBarGradientColor, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, rBarra);
                }
            }
            using (Pen pen = new Pen(cBorderColor))
            {
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            string sTexto = null;
            if (ShowPercentValueText && iMaximum > 0)
                sTexto = (iValue * 100 / iMaximum).ToString() + "%";
            else if (ShowValueText)
                sTexto = iValue.ToString();
            if (sTexto != null)
                TextRenderer.DrawText(g, sTexto, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
