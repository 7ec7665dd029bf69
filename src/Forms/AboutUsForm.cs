using TordeTec.Libraries;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TordeTec.Forms
{
    public partial class AboutUsForm : Form
    {
        public AboutUsForm()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with the about text, licence fields and link,
        /// so it must run after InitializeComponent.
        /// </summary>
        protected void Initialize()
        {
            TextBoxAboutUs.Text = VariableClass.LicenseAuthor;
            TextBoxAboutUs.AppendText(Environment.NewLine);
            TextBoxAboutUs.AppendText(VariableClass.Version);
            TextBoxAboutUs.AppendText(Environment.NewLine);
            TextBoxAboutUs.AppendText(Environment.NewLine);
            TextBoxAboutUs.AppendText(VariableClass.LicenseAuthor + " is an automated tool to reply your clients.");
            TextBoxAboutUs.AppendText(Environment.NewLine);
            TextBoxAboutUs.AppendText("It is not built for spamming usage.");
            TextBoxAboutUs.AppendText(Environment.NewLine);
            TextBoxAboutUs.AppendText("The user is responsible for any consequences when using this system.");

            TextBoxDeviceId.Text = LicenseClass.GetDeviceId();
            TextBoxExpiredAt.Text = LicenseClass.GetExpiredDate();
            LabelLink.Text = VariableClass.ApiDomain;
        }

        private void LabelLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text is set to the API domain in Initialize, so a click opens whatever that
            // text holds through the shell's default handler, called by name on Linux, where
            // Mono's shell execute opens no URL.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", ((LinkLabel)sender).Text);
            }
            else
            {
                Process.Start(((LinkLabel)sender).Text);
            }
        }
    }
}
