/*
 * Raises onChange each time a generated option check box changes state. Setting Result can fire it
 * once for each box whose state changes.
 */
using System;
using System.Windows.Forms;

namespace FensaRa
{
    public  partial class MChoice : UserControl,IQC
    {
        public event EventHandler onChange;

        private void MChoice_Load(object sender, EventArgs e)
        {

        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.onChange != null)
            {
                this.onChange(this, new EventArgs());
            }
        }
    }
}
