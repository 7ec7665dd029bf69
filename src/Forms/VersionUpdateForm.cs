using TordeTec.Libraries;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TordeTec.Forms
{
    public partial class VersionUpdateForm : Form
    {
        public VersionUpdateForm()
        {
            InitializeComponent();
        }

        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            // Passing a URL to Process.Start opens it with the system's default handler; ApiDomain
            // is joined with no separator added. Mono's shell execute opens no URL, so on Linux
            // the handler, xdg-open, is called by name.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", VariableClass.ApiDomain + "download");
            }
            else
            {
                Process.Start(VariableClass.ApiDomain + "download");
            }
        }
    }
}
