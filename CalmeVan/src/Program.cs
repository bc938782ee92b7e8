using System;
using System.Windows.Forms;

namespace CalmeVan
{
    static class Program
    {
        /// <summary>
        /// Entry point of the viewer. The main form reads the command-line arguments itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm());
        }
    }
}
