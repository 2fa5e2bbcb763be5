using System;
using System.Windows.Forms;

namespace Brivalin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form1 f = new Form1();
            // A form that closed itself while starting (no library or ini file) is not run.
            if (!f.IsDisposed)
                Application.Run(f);
        }
    }
}
