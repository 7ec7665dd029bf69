/*
 * Tests for the settings window. One test saves its controls through Update, reopens the window
 * and checks that both the stored values and the reloaded controls match. The other checks that a
 * non-numeric cap for unknown sends is refused. The first test restores every setting afterwards,
 * because other tests in the collection expect the seeded values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TordeTec.Forms;
using TordeTec.Models;
using TordeTec.Repositories;
using Xunit;

namespace TordeTec.Tests
{
    [Collection("Program")]
    public class SettingTests
    {
        /// <summary>
        /// `Single` throws if the name is missing or appears twice, so this also checks that each
        /// setting name is unique.
        /// </summary>
        private static string Value(string name)
        {
            return SettingRepository.Read("").Single(s => s.name == name).value;
        }

        [Fact]
        public void SettingsAreSavedAndShownAgain()
        {
            // A snapshot of every setting row, written back in finally. Other tests expect the
            // seeded values, such as "Unknown sent" of 0.
            var saved = SettingRepository.Read("");
            try
            {
                var form = Ui.Show(new SettingForm());
                Ui.Find<CheckBox>(form, "CheckBoxSetAsUnread").Checked = false;
                Ui.Find<CheckBox>(form, "CheckBoxSetSchedule").Checked = true;
                // The seconds are set to 40 here, but the stored value below is "22:15:00", so
                // seconds are dropped on save.
                Ui.Find<DateTimePicker>(form, "DateTimePickerStartTime").Value = DateTime.Today.AddHours(22).AddMinutes(15).AddSeconds(40);
                Ui.Find<DateTimePicker>(form, "DateTimePickerEndTime").Value = DateTime.Today.AddHours(6).AddMinutes(30);
                Ui.Find<TextBox>(form, "TextBoxUnknownSent").Text = "3";
                Ui.Click(form, "ButtonUpdate");
                // A valid update closes the window.
                Assert.True(form.IsDisposed);
                Assert.Equal(new[] { "false", "true", "22:15:00", "06:30:00", "3" },
                    new[] { "Mark as unread", "Schedule time", "Start time", "End time", "Unknown sent" }.Select(Value));

                var again = Ui.Show(new SettingForm());
                Assert.False(Ui.Find<CheckBox>(again, "CheckBoxSetAsUnread").Checked);
                Assert.True(Ui.Find<CheckBox>(again, "CheckBoxSetSchedule").Checked);
                Assert.Equal(new TimeSpan(22, 15, 0), Ui.Find<DateTimePicker>(again, "DateTimePickerStartTime").Value.TimeOfDay);
                Assert.Equal(new TimeSpan(6, 30, 0), Ui.Find<DateTimePicker>(again, "DateTimePickerEndTime").Value.TimeOfDay);
                Assert.Equal("3", Ui.Find<TextBox>(again, "TextBoxUnknownSent").Text);
                again.Close();
            }
            finally
            {
                saved.ForEach(s => SettingRepository.Update(s));
            }
        }

        [Fact]
        public void NonNumericUnknownSentCapIsRefused()
        {
            var form = Ui.Show(new SettingForm());
            Ui.Find<TextBox>(form, "TextBoxUnknownSent").Text = "many";
            // "many" is refused with a message, the window stays open, and the stored cap keeps
            // its seeded "0".
            Assert.Equal("Unknown sent should be numeric value (0-99)", Ui.MessageBoxOf(() => Ui.Click(form, "ButtonUpdate")));
            Assert.False(form.IsDisposed);
            Assert.Equal("0", Value("Unknown sent"));
            form.Close();
        }
    }
}
