/*
 * Loads named settings into the form's controls when it is built, and writes them back one at a
 * time when Update is clicked. Values are stored as strings: flags as "true" or "false", times as
 * "HH:mm:00" text, and the unknown-sent count as the text that was typed.
 */
using TordeTec.Models;
using TordeTec.Repositories;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TordeTec.Forms
{
    public partial class SettingForm : Form
    {
        public SettingForm()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it replaces the designer's placeholder
            // picker values with the stored ones.
            Initialize();
        }

        private void Initialize()
        {
            // Time format with an up-down spinner shows only the time of day, so the date part of
            // a loaded value never appears on screen.
            this.DateTimePickerStartTime.Format = DateTimePickerFormat.Time;
            this.DateTimePickerStartTime.ShowUpDown = true;
            this.DateTimePickerEndTime.Format = DateTimePickerFormat.Time;
            this.DateTimePickerEndTime.ShowUpDown = true;
            System.Collections.Generic.List<SettingModel> records = SettingRepository.Read("");

            // Only the exact string "true" ticks the box. First throws if no record has this name,
            // so all five names must exist.
            if (records.Where(x => x.name == "Mark as unread").First().value == "true")
            {
                this.CheckBoxSetAsUnread.Checked = true;
            }

            if (records.Where(x => x.name == "Schedule time").First().value == "true")
            {
                this.CheckBoxSetSchedule.Checked = true;
            }

            // Convert.ToDateTime reads time-only text such as "08:30:00" as that time on the
            // current date.
            this.DateTimePickerStartTime.Value = Convert.ToDateTime(records.Where(x => x.name == "Start time").First().value);
            this.DateTimePickerEndTime.Value = Convert.ToDateTime(records.Where(x => x.name == "End time").First().value);

            this.TextBoxUnknownSent.Text = records.Where(x => x.name == "Unknown sent").First().value;
        }

        private void ButtonUpdate_Click(object sender, EventArgs e)
        {
            // One record object is reused, with its name and value overwritten before each Update
            // call.
            SettingModel record = new SettingModel();

            // Set as Unread setting
            record.name = "Mark as unread";
            record.value = CheckBoxSetAsUnread.Checked ? "true" : "false";

            // The four settings saved before the unknown-sent check stay saved if that check
            // fails, and the form then stays open.
            SettingRepository.Update(record);

            // Schedule time setting
            record.name = "Schedule time";
            record.value = CheckBoxSetSchedule.Checked ? "true" : "false";

            SettingRepository.Update(record);

            // Start time setting
            record.name = "Start time";
            // Seconds are always written as a literal 00, so a picker showing 08:30:47 is stored
            // as "08:30:00".
            string startTime = DateTimePickerStartTime.Value.ToString("HH:mm:00");

            record.value = startTime;

            SettingRepository.Update(record);

            // End time setting
            record.name = "End time";
            string endTime = DateTimePickerEndTime.Value.ToString("HH:mm:00");

            record.value = endTime;

            SettingRepository.Update(record);

            try
            {
                // Parses only to validate; the text is stored as typed. A number outside 0-99 is
                // refused as one outside Int32's range is.
                int unknownSent = Convert.ToInt32(this.TextBoxUnknownSent.Text);
                if (unknownSent < 0 || unknownSent > 99)
                {
                    throw new OverflowException();
                }

                record.name = "Unknown sent";
                record.value = TextBoxUnknownSent.Text;

                SettingRepository.Update(record);

                Close();
            }
            catch (Exception exception) when (exception is FormatException || exception is OverflowException)
            {
                MessageBox.Show("Unknown sent should be numeric value (0-99)");
            }
        }
    }
}
