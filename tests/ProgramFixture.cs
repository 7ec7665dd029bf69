using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using TordeTec.Databases;
using TordeTec.Libraries;
using Xunit;

namespace TordeTec.Tests
{
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    /// <summary>
    /// Starts the program as Program.Main does, in an empty working folder of its own (database.db,
    /// licence files and Resources/ land there), and the stand-ins of the licence server (latest
    /// version 1.4), of WhatsApp Web at the addresses of App.config, and of a sound card.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public static string WorkFolder;
        private readonly List<Process> standIns = new List<Process>();

        public ProgramFixture()
        {
            WorkFolder = Path.Combine(Path.GetTempPath(), "tordetec-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(WorkFolder);
            Directory.SetCurrentDirectory(WorkFolder);
            Migration.Initial();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string stubs = Path.Combine(root, "stubs");
            StartStandIn(Path.Combine(stubs, "license_api.py"), VariableClass.ApiDomain, "--latest 1.4");
            StartStandIn(Path.Combine(stubs, "whatsapp_web", "server.py"), ConfigurationManager.AppSettings["WhatsAppUrl"], "");
            // Voice notes are played aloud; ALSA's null device stands in for a sound card.
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", "/usr/share/alsa/alsa.conf:" + Path.Combine(stubs, "asound.conf"));
        }

        private void StartStandIn(string script, string url, string arguments)
        {
            int port = new Uri(url).Port;
            standIns.Add(Process.Start(new ProcessStartInfo("python3", $"\"{script}\" --port {port} {arguments}") { UseShellExecute = false }));
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            WhatsAppAutoSendMessage.CloseChrome();
            foreach (var standIn in standIns) standIn.Kill();
        }
    }
}
