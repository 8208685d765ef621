/*
 * Starts the application with visual styles, running Form1 as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace PegaseProAdministration
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
