/*
 * Tests the licence, version and About screens. It checks the device id shown, that refused keys
 * write no licence files and open no MainForm, and that a licence file whose device, key and check
 * string do not agree is refused locally before any server call. It also checks the version
 * comparison and which address each link opens. OpenedBy catches those addresses by pointing
 * xdg-open at a script that writes them to a file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TordeTec.Forms;
using TordeTec.Libraries;
using Xunit;

namespace TordeTec.Tests
{
    [Collection("Program")]
    public class LicenseTests
    {
        [Fact]
        public void LicenceScreenShowsTheDeviceIdAndStaysShutForEmptyAndRefusedKeys()
        {
            var form = Ui.Show(new ValidateLicenseForm());
            var deviceId = Ui.Find<TextBox>(form, "TextBoxDeviceId");
            // The device id is filled in after the form shows, so the test waits up to 100 rounds
            // of 50 ms for it.
            for (int i = 0; i < 100 && deviceId.Text == ""; i++) Ui.Pump(50);
            Assert.Equal(LicenseClass.GetDeviceId(), deviceId.Text);
            Assert.True(Ui.Find<TextBox>(form, "TextBoxLicenseKey").Visible);

            Assert.Equal("Please insert license key", Ui.MessageBoxOf(() => Ui.Click(form, "ButtonSubmit")));

            Ui.Find<TextBox>(form, "TextBoxLicenseKey").Text = "TT-REFUSED-KEY";
            // The refusal message quotes the key, and the button goes back to "Submit".
            Assert.Contains("TT-REFUSED-KEY", Ui.MessageBoxOf(() => Ui.Click(form, "ButtonSubmit")));
            Assert.Equal("Submit", Ui.Find<Button>(form, "ButtonSubmit").Text);
            Assert.False(File.Exists(VariableClass.LicenseFileName));
            Assert.False(File.Exists(VariableClass.TimeLicenseFileName));
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is MainForm);
            form.Close();
        }

        [Fact]
        public void LicenceFileThatFailsLocallyIsRefusedWithoutAskingTheServer()
        {
            string device = LicenseClass.GetDeviceId();
            const string key = "TT-LOCAL-KEY";
            try
            {
                // With no licence file, the check has no result.
                Assert.Null(LicenseClass.CheckIsLicensed().result);
                // The bad files are: only device and key, a check string made for another device,
                // and a wrong check string for this device.
                foreach (var lines in new[] {
                    new[] { device, key },
                    new[] { "another-device", key, LicenseClass.SubstringLicenseResult("another-device", key) },
                    new[] { device, key, "wrong-check-string" } })
                {
                    File.WriteAllLines(VariableClass.LicenseFileName, lines);
                    var answer = LicenseClass.CheckIsLicensed();
                    // The stand-in's refusal would carry an error.
                    Assert.Null(answer.result);
                    Assert.Null(answer.error);
                }

                // A file that passes the local check goes to the server, which refuses it with
                // "false" and an error quoting the key.
                File.WriteAllLines(VariableClass.LicenseFileName, new[] { device, key, LicenseClass.SubstringLicenseResult(device, key) });
                var refused = LicenseClass.CheckIsLicensed();
                Assert.Equal("false", refused.result);
                Assert.Contains(key, refused.error);
            }
            finally
            {
                File.Delete(VariableClass.LicenseFileName);
            }
        }

        [Fact]
        public void VersionCheckIsTrueOnlyWhenTheServerHasANewerVersion()
        {
            // The program's own version is older than the server's, so the check is true. At "1.4"
            // it is false, and the static value is put back in finally.
            Assert.True(VersionUpdate.CheckVersionIsUpdated());
            string version = VariableClass.Version;
            VariableClass.Version = "1.4";
            try { Assert.False(VersionUpdate.CheckVersionIsUpdated()); }
            finally { VariableClass.Version = version; }
        }

        /// <summary>Runs click and returns the address it opened in the browser.</summary>
        private static string OpenedBy(Action click)
        {
            // Without a display, xdg-open hands the address to $BROWSER; this one writes it down.
            string opened = Path.Combine(ProgramFixture.WorkFolder, "opened.txt");
            // The script writes its first argument into opened.txt, and chmod makes it runnable.
            string browser = Path.Combine(ProgramFixture.WorkFolder, "browser.sh");
            File.Delete(opened);
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            Process.Start("chmod", "+x " + browser).WaitForExit();
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            Environment.SetEnvironmentVariable("DISPLAY", null);
            Environment.SetEnvironmentVariable("BROWSER", browser);
            // DISPLAY is restored right after the click, while BROWSER stays set.
            try { click(); }
            finally { Environment.SetEnvironmentVariable("DISPLAY", display); }
            // The browser script may run after the click returns, so the file is polled for up to
            // 5 seconds.
            for (int i = 0; i < 100 && !File.Exists(opened); i++) Ui.Pump(50);
            return File.ReadAllText(opened).Trim();
        }

        [Fact]
        public void MainWindowOpensTheVersionNoticeWhoseDownloadOpensTheServersPage()
        {
            // Building MainForm alone opens the version notice, and Single requires exactly one
            // notice to be open.
            new MainForm();
            var notice = Application.OpenForms.OfType<VersionUpdateForm>().Single();
            Assert.Equal(VariableClass.ApiDomain + "download", OpenedBy(() => Ui.Click(notice, "ButtonDownload")));
            notice.Close();
        }

        [Fact]
        public void AboutShowsAuthorVersionDeviceIdExpiryAndLink()
        {
            // The time licence file's first line is shown as the expiry, exactly as written.
            File.WriteAllLines(VariableClass.TimeLicenseFileName, new[] { "2027-01-31" });
            try
            {
                var form = Ui.Show(new AboutUsForm());
                Assert.StartsWith(VariableClass.LicenseAuthor + Environment.NewLine + VariableClass.Version, Ui.Find<RichTextBox>(form, "TextBoxAboutUs").Text);
                Assert.Equal(LicenseClass.GetDeviceId(), Ui.Find<TextBox>(form, "TextBoxDeviceId").Text);
                Assert.Equal("2027-01-31", Ui.Find<TextBox>(form, "TextBoxExpiredAt").Text);
                var link = Ui.Find<LinkLabel>(form, "LabelLink");
                Assert.Equal(VariableClass.ApiDomain, link.Text);
                // The link's private click handler is invoked by reflection with the label's first
                // Link.
                Assert.Equal(VariableClass.ApiDomain, OpenedBy(() => typeof(AboutUsForm).GetMethod("LabelLink_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { link, new LinkLabelLinkClickedEventArgs(link.Links[0]) })));
                form.Close();
            }
            finally
            {
                File.Delete(VariableClass.TimeLicenseFileName);
            }
        }
    }
}
