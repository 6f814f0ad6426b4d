/*
 * Turns on visual styles, then runs the message loop with mainForm until that form closes.
 */
using System;
using System.Windows.Forms;

namespace AppcGui_new_
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new mainForm());
        }
    }
}
