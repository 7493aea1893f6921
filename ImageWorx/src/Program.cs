/*
 * Starts ImageWorx: runs the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace ImageWorx
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ImageWorxForm());
        }
    }
}
