using System;
using System.Windows.Forms;
using TordeTec.Libraries;

namespace TordeTec.Tests
{
    /// <summary>
    /// Closing the main window ends the process, so ChromeTests runs this in a process of its own:
    /// it opens MainForm (behind the licence), opens Chrome with its button, then closes the window.
    /// </summary>
    public static class CloseProgram
    {
        [STAThread]
        public static void Main()
        {
            var main = new MainForm();
            main.Shown += (s, e) =>
            {
                Ui.Click(main, "ButtonChrome");
                Console.WriteLine(WhatsAppAutoSendMessage.savedWebDriver.Title);
                main.Close();
            };
            Application.Run(main);
        }
    }
}
