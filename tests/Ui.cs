using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TordeTec.Tests
{
    /// <summary>
    /// Drives the program's forms as a person would: controls by their designer names, and the
    /// modal forms (MessageBox, dialogs, file choosers) that a click opens answered while open.
    /// </summary>
    public static class Ui
    {
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Control form, string buttonName)
        {
            Find<Button>(form, buttonName).PerformClick();
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Runs action; each form it opens is handed, while open, to the next answer.</summary>
        public static void Answering(Action action, params Action<Form>[] answers)
        {
            var seen = Application.OpenForms.Cast<Form>().ToList();
            int answered = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var opened = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !seen.Contains(f) && f.Visible);
                if (opened == null || answered == answers.Length) return;
                seen.Add(opened);
                answers[answered++](opened);
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            Assert.Equal(answers.Length, answered);
        }

        public static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>Runs action and returns the text of the MessageBox it shows, answered with result.</summary>
        public static string MessageBoxOf(Action action, DialogResult result = DialogResult.OK)
        {
            string text = null;
            Answering(action, box => { text = MessageText(box); box.DialogResult = result; });
            return text;
        }

        /// <summary>Pumps the message loop for the given time, as the program's own loop would.</summary>
        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Answers an open or save file dialog by typing the path and pressing its button.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            var all = Descendants(dialog).ToList();
            all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
        }

        /// <summary>Clicks a grid cell through the form's own CellClick handler.</summary>
        public static void ClickCell(Form form, string gridName, string column, int row)
        {
            var grid = Find<DataGridView>(form, gridName);
            form.GetType().GetMethod(gridName + "_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var grandChild in Descendants(child)) yield return grandChild;
            }
        }
    }
}
