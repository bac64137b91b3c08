/*
 * Raises onChange on each CheckedChanged of the T or F radio button. Switching from T to F fires
 * it twice, once per button.
 */
using System;
using System.Windows.Forms;

namespace FensaRa
{
    public partial class TF : UserControl,IQC
    {
        public event EventHandler onChange;

        private void TF_Load(object sender, EventArgs e)
        {

        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.onChange != null)
            {
                this.onChange(this, new EventArgs());
            }
        }
    }
}
