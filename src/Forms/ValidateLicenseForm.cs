/*
 * Shows the device id and checks the license when the form first appears, and opens the main form
 * if the check returns "true". Otherwise it shows the key entry controls. Submit then sends the
 * typed key for activation and either opens the main form or shows the error.
 */
using TordeTec.Libraries;
using TordeTec.Models;
using System;
using System.Windows.Forms;

namespace TordeTec.Forms
{
    public partial class ValidateLicenseForm : Form
    {
        public ValidateLicenseForm()
        {
            InitializeComponent();
        }

        private void ValidateLicenseForm_Shown(object sender, EventArgs e)
        {
            this.TextBoxDeviceId.Text = LicenseClass.GetDeviceId();
            // Only the exact string "true" in result counts as licensed; any other value, null
            // included, falls through to key entry.
            ApiModel response = LicenseClass.CheckIsLicensed();

            if (response.result == "true")
            {
                OpenMainForm();
            } else
            {
                // An empty error shows no message box, but the key entry controls are revealed
                // either way.
                if (!string.IsNullOrEmpty(response.error))
                {
                    MessageBox.Show(response.error);
                }

                this.LabelChecking.Visible = false;
                this.LabelLicenseKey.Visible = true;
                this.TextBoxLicenseKey.Visible = true;
                this.TextBoxLicenseKey.Focus();
                this.ButtonSubmit.Visible = true;
            }
        }

        private void OpenMainForm()
        {
            this.Hide();
            MainForm mainForm = new MainForm();

            // This form is only hidden, so it is closed here once the main form closes.
            mainForm.Closed += (s, args) => this.Close();
            mainForm.Show();
        }

        private void ButtonSubmit_Click(object sender, EventArgs e)
        {
            // validate input
            if (String.IsNullOrWhiteSpace(this.TextBoxLicenseKey.Text))
            {
                MessageBox.Show("Please insert license key");
                return;
            }

            // Put back to "Submit" only on failure, because on success this form is hidden
            // instead.
            this.ButtonSubmit.Text = "Activating license...";
            ApiModel activateLicenseResult = LicenseClass.ActivateLicenseKey(this.TextBoxLicenseKey.Text);

            if (activateLicenseResult.result == "true")
            {
                OpenMainForm();
            }
            else
            {
                this.ButtonSubmit.Text = "Submit";

                if (!string.IsNullOrEmpty(activateLicenseResult.error))
                {
                    MessageBox.Show(activateLicenseResult.error);
                }
                else
                {
                    MessageBox.Show("Error license key");
                }
            }
        }
    }
}
