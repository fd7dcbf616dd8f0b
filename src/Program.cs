using System;
using System.Windows.Forms;

namespace MT2503
{
    static class Program
    {
        /// <summary>
        /// Starts the program: one main window, Form1, on a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
