/*
 * Main window that launches the tool's other forms. The constructor builds the controls and, when
 * VersionUpdate.CheckVersionIsUpdated returns true, also shows an update form. The buttons open
 * modal forms, start Chrome, or toggle auto reply. Auto reply state is shared through
 * VariableClass.IsAutoReplyRunning, and AutoReplyThreading.StartCronjob runs only on start.
 * Closing the window closes Chrome before the process exits.
 */
using TordeTec.Forms;
using TordeTec.Libraries;
using System;
using System.Windows.Forms;

namespace TordeTec
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            if (VersionUpdate.CheckVersionIsUpdated())
            {
                VersionUpdateForm newVersionForm = new VersionUpdateForm
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                // Show is non-modal, so the constructor returns and the main window still opens
                // alongside the update form.
                newVersionForm.Show();
            }
        }

        private void ButtonKeyword_Click(object sender, EventArgs e)
        {
            KeywordForm keywordForm = new KeywordForm
            {
                StartPosition = FormStartPosition.CenterParent
            };
            // ShowDialog blocks input to the main window until the keyword form closes; the other
            // form buttons work the same way.
            keywordForm.ShowDialog();
        }

        private void ButtonStartAutoReply_Click(object sender, EventArgs e)
        {
            // The caption text is the toggle state, so it must match the designer's initial text
            // exactly, or the first click takes the stop branch.
            if(this.ButtonStartAutoReply.Text == "Start Auto Reply")
            {
                this.ButtonStartAutoReply.Text = "Stop Auto Reply";
                this.ButtonStartAutoReply.ForeColor = System.Drawing.Color.DarkRed;
                // The flag is set before StartCronjob, so it is already true when the job starts.
                VariableClass.IsAutoReplyRunning = true;
                AutoReplyThreading.StartCronjob();
            }
            else
            {
                this.ButtonStartAutoReply.Text = "Start Auto Reply";
                this.ButtonStartAutoReply.ForeColor = System.Drawing.Color.ForestGreen;
                // Stopping only clears the shared flag; nothing here halts the job that was
                // started.
                VariableClass.IsAutoReplyRunning = false;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WhatsAppAutoSendMessage.CloseChrome();
            // Exits with code 0 on every close, and ends any threads still running.
            Environment.Exit(0);
        }

        private void ButtonFollowUpReport_Click(object sender, EventArgs e)
        {
            FollowUpForm followUpForm = new FollowUpForm
            {
                StartPosition = FormStartPosition.CenterParent
            };
            followUpForm.ShowDialog();
        }

        private void ButtonAboutUs_Click(object sender, EventArgs e)
        {
            AboutUsForm aboutUs = new AboutUsForm
            {
                StartPosition = FormStartPosition.CenterParent
            };
            aboutUs.ShowDialog();
        }

        private void ButtonChrome_Click(object sender, EventArgs e)
        {
            WhatsAppAutoSendMessage.StartChrome();
        }

        private void ButtonSetting_Click(object sender, EventArgs e)
        {
            SettingForm settingForm = new SettingForm
            {
                StartPosition = FormStartPosition.CenterParent
            };
            settingForm.ShowDialog();
        }
    }
}
