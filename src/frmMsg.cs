/*
 * Shows a message and closes with a DialogResult chosen by the picture button that is tapped,
 * which the caller reads once the form has closed. The constructor shows either the Yes/No pair or
 * the single Accept button, and BotonesBackup can later swap in a second pair drawn over the
 * first.
 */
using System;
using System.Windows.Forms;

namespace wceStart
{
    public partial class frmMsg : wceStart.frmBase
    {
        Funciones clsFun = new Funciones();

        /// <summary>
        /// pbPregunta true shows Yes and No and hides Accept; false shows only Accept.
        /// </summary>
        public frmMsg(string psMensaje, bool pbPregunta)
        {
            InitializeComponent();

            laMensaje.Text = psMensaje;
            if (pbPregunta)

            {
                picAceptar.Visible = false;
                picNo.Visible = true;
                picSi.Visible = true;
            }
            else
            {
                picAceptar.Visible = true;
                picNo.Visible = false;
                picSi.Visible = false;
            }
        }

        public void AsignaTexto(string sTexto)
        {
            laMensaje.Text = sTexto;
        }

        public void QuitarBotones()
        {
            picAceptar.Visible = false;
            picNo.Visible = false;
            picSi.Visible = false;
        }

        /// <summary>
        /// picIncrem and picNuevo sit exactly where picSi and picNo are, so the three standard
        /// buttons are hidden first to keep them from overlapping.
        /// </summary>
        public void BotonesBackup()
        {

            picAceptar.Visible = false;
            picNo.Visible = false;
            picSi.Visible = false;
            picIncrem.Visible = true;
            picNuevo.Visible = true;
        }

        private void picSi_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void picNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void picAceptar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Gives No, and picNuevo gives Yes, so the caller tests the same two results as in
        /// question mode.
        /// </summary>
        private void picIncrem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void picNuevo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }


    }
}
