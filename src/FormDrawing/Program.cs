using System;
using System.Windows.Forms;

namespace FormDrawing
{
    static class Program
    {
        /// <summary>
        /// The program's entry point: the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
