/*
 * Runs FrmReg as the main form on an STA thread; closing that form ends the program.
 */
using System;
using System.Windows.Forms;

namespace DravaTo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmReg());
        }
    }
}
