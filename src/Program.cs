using System;
using System.Windows.Forms;

namespace TordeTec
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs first so the database is migrated before any form or repository uses it.
            Databases.Migration.Initial();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Forms.ValidateLicenseForm());
        }
    }
}
