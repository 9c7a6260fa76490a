/*
 * User control for choosing a serial COM port, a drop address and line settings. The constructor
 * builds the designer layout and then loads embedded GIF images onto the four image buttons. The
 * Done button marks the hosting form's result as OK and closes it.
 */
using System;
using System.Windows.Forms;
using Zalnolia.Controls;
using System.IO.Ports;
using AlvaRia.TMR.Util;

namespace AlvaRia.TMR.UI
{
    public partial class PortCtrl : UserControl
    {
        public PortCtrl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the buttons it sets images on are created
            // there.
            SetImages();
        }

        /// <summary>
        /// Sets the images for the buttons.
        /// </summary>
        private void SetImages()
        {
            ResourceHelper.LoadImage(btnDetail, "AlvaRia.TMR.Images.btnDetail.gif");
            ResourceHelper.LoadImage(btnDone, "AlvaRia.TMR.Images.btnDone.gif");
            ResourceHelper.LoadImage(btnHide, "AlvaRia.TMR.Images.btnHide.gif");
            ResourceHelper.LoadImage(btnSearch, "AlvaRia.TMR.Images.btnSearch.gif");

        }

        private void cboPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // Requires the control to sit inside a Form; the as cast yields null otherwise, and
            // the next line then throws.
            Form activeForm = this.TopLevelControl as Form;
            activeForm.DialogResult = DialogResult.OK;
            activeForm.Close();
        }

    }
}
