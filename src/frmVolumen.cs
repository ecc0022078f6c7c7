/*
 * Full-screen panel for changing the volume by tapping zones of a background image, with a status
 * bar for date, time and battery. Taps on pcFondo are located by comparing Control.MousePosition
 * with fixed rectangles: the upper row steps the level down or up through Funciones.Volumes, and
 * the lower row plays a test sound or closes the form. Each level is shown on pbVolum as a
 * percentage, both when it changes and at load through IniciaVolumen. A one-second timer refreshes
 * the status bar.
 */
using System;
using System.Windows.Forms;
using wceStart.Properties;

namespace wceStart
{
    public partial class frmVolumen : Form
    {
        public frmVolumen()
        {
            InitializeComponent();
        }

        private void pcFondo_Click(object sender, EventArgs e)
        {
            // Upper row, left zone: X 5..100 and, with posY at 6 (pcFondo's top offset), Y
            // 36..116. Each tap moves one level down, e.g. NORMAL becomes LOW and the bar drops
            // from 35 to 15; at OFF no branch matches, so the level stays put but the sound still
            // plays as feedback.
            if (System.Windows.Forms.Control.MousePosition.X >= 5 && System.Windows.Forms.Control.MousePosition.X <= 100
                && System.Windows.Forms.Control.MousePosition.Y >= 30 + posY && System.Windows.Forms.Control.MousePosition.Y <= 110 + posY)
            {
                if (clsFun.Volume == Funciones.Volumes.VERY_HIGH)
                {
                    pbVolum.Value = 80;
                    clsFun.Volume = Funciones.Volumes.HIGH;
                }
                else if (clsFun.Volume == Funciones.Volumes.HIGH)
                {
                    pbVolum.Value = 55;
                    clsFun.Volume = Funciones.Volumes.MEDIUM;
                }
                else if (clsFun.Volume == Funciones.Volumes.MEDIUM)
                {
                    pbVolum.Value = 35;
                    clsFun.Volume = Funciones.Volumes.NORMAL;
                }
                else if (clsFun.Volume == Funciones.Volumes.NORMAL)
                {
                    pbVolum.Value = 15;
                    clsFun.Volume = Funciones.Volumes.LOW;
                }
                else if (clsFun.Volume == Funciones.Volumes.LOW)
                {
                    pbVolum.Value = 0;
                    clsFun.Volume = Funciones.Volumes.OFF;
                }
                PlaySonido();
            }
            else
                if ((System.Windows.Forms.Control.MousePosition.X >= 215 && System.Windows.Forms.Control.MousePosition.X <= 310
                && System.Windows.Forms.Control.MousePosition.Y >= 30 + posY && System.Windows.Forms.Control.MousePosition.Y <= 110 + posY))
                {
                    // Upper row, right zone (X 215..310) steps one level up, e.g. HIGH to
                    // VERY_HIGH with the bar going from 80 to 100; at VERY_HIGH nothing changes
                    // but the sound still plays.
                    if (clsFun.Volume == Funciones.Volumes.OFF)
                    {
                        pbVolum.Value = 15;
                        clsFun.Volume = Funciones.Volumes.LOW;
                    }
                    else
                        if (clsFun.Volume == Funciones.Volumes.LOW)
                        {
                            pbVolum.Value = 35;
                            clsFun.Volume = Funciones.Volumes.NORMAL;
                        }
                        else
                            if (clsFun.Volume == Funciones.Volumes.NORMAL)
                            {
                                pbVolum.Value = 55;
                                clsFun.Volume = Funciones.Volumes.MEDIUM;
                            }
                            else
                                if (clsFun.Volume == Funciones.Volumes.MEDIUM)
                                {
                                    pbVolum.Value = 80;
                                    clsFun.Volume = Funciones.Volumes.HIGH;
                                }
                                else
                                    if (clsFun.Volume == Funciones.Volumes.HIGH)
                                    {
                                        pbVolum.Value = 100;
                                        clsFun.Volume = Funciones.Volumes.VERY_HIGH;
                                    }
                    PlaySonido();

                }
            // Lower row, Y 126..208, is tested on its own; its Y range does not overlap the upper
            // row, so a tap acts in at most one zone. The left and middle zones only play the
            // sound, and the right zone closes the form.
            if (System.Windows.Forms.Control.MousePosition.X >= 5 && System.Windows.Forms.Control.MousePosition.X <= 100
                && System.Windows.Forms.Control.MousePosition.Y >= 120 + posY && System.Windows.Forms.Control.MousePosition.Y <= 202 + posY)
                PlaySonido();
            else
                    if (System.Windows.Forms.Control.MousePosition.X >= 110 && System.Windows.Forms.Control.MousePosition.X <= 205
                    && System.Windows.Forms.Control.MousePosition.Y >= 120 + posY && System.Windows.Forms.Control.MousePosition.Y <= 202 + posY)
                        PlaySonido();
                    else
                        if (System.Windows.Forms.Control.MousePosition.X >= 215 && System.Windows.Forms.Control.MousePosition.X <= 310
                        && System.Windows.Forms.Control.MousePosition.Y >= 120 + posY && System.Windows.Forms.Control.MousePosition.Y <= 202 + posY)
                            Close();

        }

        /// <summary>
        /// Replaces the SoundLocation set in the designer each time, so the file played here is the
        /// startup sound.
        /// </summary>
        private void PlaySonido()
        {
            soundPlayer1.SoundLocation = "\\Windows\\startup.wav";
            soundPlayer1.Play();
        }

        /// <summary>
        /// Uses the same level-to-percent table as the tap handlers (0, 15, 35, 55, 80, 100), and
        /// the two must be changed together for the bar to match the level. A level outside these
        /// six leaves the bar at its designer value of 50.
        /// </summary>
        public void IniciaVolumen()
        {
            if (clsFun.Volume == Funciones.Volumes.OFF)
            {
                pbVolum.Value = 0;
            }
            else if (clsFun.Volume == Funciones.Volumes.LOW)
            {
                pbVolum.Value = 15;
            }
            else if (clsFun.Volume == Funciones.Volumes.NORMAL)
            {
                pbVolum.Value = 35;
            }
            else if (clsFun.Volume == Funciones.Volumes.MEDIUM)
            {
                pbVolum.Value = 55;
            }
            else if (clsFun.Volume == Funciones.Volumes.HIGH)
            {
                pbVolum.Value = 80;
            }
            else if (clsFun.Volume == Funciones.Volumes.VERY_HIGH)
            {
                pbVolum.Value = 100;
            }
        }

        private void frmVolumen_Load(object sender, EventArgs e)
        {
            // A failure while reading the current level is ignored so the form still opens, with
            // the bar left at 50.
            try
            {
                IniciaVolumen();
            }
            catch
            {
            }


        }

        /// <summary>
        /// Runs every 1000 ms from construction on, so the labels stay empty until the first tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            fechaHora();
        }

        private void fechaHora()
        {
            try
            {
                // Date and time are written first, so if the battery query below throws, the
                // labels are still updated and the empty catch only skips the battery part until
                // the next tick.
                laFecha.Text = DateTime.Now.ToString("dd/MM/yyyy");
                laHora.Text = DateTime.Now.ToString("HH:mm:ss");

                pbBattery.Value = (int)batteryLife1.PowerStatus.BatteryLifePercent;
                // Charging overrides the level colors with green; when not charging, statuses
                // other than High, Low or Critical keep the bar color set before.
                if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.Charging)
                {

                    picBattery.Image = Resources.battery2;
                    pbBattery.BarColor = System.Drawing.Color.SpringGreen;

                }
                else
                {
                    picBattery.Image = Resources.battery1;

                    if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.High)
                        pbBattery.BarColor = System.Drawing.Color.CornflowerBlue;
                    else
                        if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.Low)
                        pbBattery.BarColor = System.Drawing.Color.Gold;
                    else
                            if (batteryLife1.PowerStatus.BatteryChargeStatus == OpenNETCF.Windows.Forms.BatteryChargeStatus.Critical)
                        pbBattery.BarColor = System.Drawing.Color.Red;
                }
            }
            catch
            {
            }

        }

        private void pcFondo_DoubleClick(object sender, EventArgs e)
        {

        }


    }
}
