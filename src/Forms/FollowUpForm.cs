/*
 * Shows follow-up records in a read-only grid, one page at a time and filtered by a phone
 * substring, and lets the user delete one row, delete checked rows, clear everything, or export
 * phone numbers to a text file. LoadFollowUpList is the one refresh path. It builds a query from
 * the phone box, counts the matches, clamps currentPage, reads one page, sets Prev/Next, and
 * rebinds the grid through a fresh DataTable. Every action that changes data, the filter or the
 * page ends by calling it. The checkbox and delete columns are added once, in the constructor,
 * before the first load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TordeTec.Repositories;
using TordeTec.Models;

using TordeTec.Databases;

namespace TordeTec.Forms
{
    public partial class FollowUpForm : Form
    {
        /// <summary>
        /// Pages are 1-based. totalCount is refreshed by each load and drives both the clamp and
        /// the Next button.
        /// </summary>
        private int pageSize = 25;
        private int currentPage = 1;
        private int totalCount;

        public FollowUpForm()
        {
            InitializeComponent();
            // These two columns are unbound, so they are not generated from the DataTable that
            // LoadFollowUpList binds later.
            InitializeFollowUpDataGridView();
            LoadFollowUpList();
        }

        protected void InitializeFollowUpDataGridView()
        {
            //Check box column for follow up
            DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
            chk.Name = "IsChecked";
            chk.HeaderText = "";
            chk.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DataGridViewFollowUpList.Columns.Add(chk);

            //Delete button column for follow up
            DataGridViewButtonColumn delete = new DataGridViewButtonColumn();
            delete.Name = "Delete";
            delete.HeaderText = "";
            delete.Text = "Delete";
            delete.Width = 55;
            delete.UseColumnTextForButtonValue = true;
            this.DataGridViewFollowUpList.Columns.Add(delete);

            DataGridViewFollowUpList.CellClick += new DataGridViewCellEventHandler(DataGridViewFollowUpList_CellClick);
        }

        private void DataGridViewFollowUpList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore click on column header
            if (e.RowIndex == -1) { return; }

            //Click on delete button
            if (e.ColumnIndex == DataGridViewFollowUpList.Columns["Delete"].Index)
            {
                // The Id column is hidden but still carries the record key from the bound table.
                string id = DataGridViewFollowUpList.Rows[e.RowIndex].Cells["Id"].Value.ToString();

                // Only Yes deletes. No and Cancel both leave the record untouched.
                DialogResult MsgBoxResult = MessageBox.Show("Are you sure to delete this follow up?", "Delete follow up", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (MsgBoxResult == DialogResult.Yes)
                {
                    //Delete follow up
                    FollowUpRepository.Delete(new FollowUpModel { id = Convert.ToInt64(id) });

                    //Refresh list
                    LoadFollowUpList();
                }

            }
            //Click on check box
            else if (e.ColumnIndex == DataGridViewFollowUpList.Columns["IsChecked"].Index)
            {
                DataGridViewRow row = DataGridViewFollowUpList.Rows[e.RowIndex];
                //Toggle isChecked column for follow up
                row.Cells["IsChecked"].Value = !Convert.ToBoolean(row.Cells["IsChecked"].Value);
            }
            else
            {
                return;
            }
        }

        public void LoadFollowUpList()
        {
            //Build query model
            SqlQuery query = new SqlQuery();

            // An empty box means no filter at all.
            if (TextBoxPhone.Text != "")
            {
                // Wrapping the text in % matches it anywhere in the phone number.
                query.Where("followUps.phone", "LIKE", "%" + TextBoxPhone.Text + "%");
            }

            //Count total follow ups for pagination
            totalCount = FollowUpRepository.Count(query);
            // A page left empty, as after deleting the last page's only follow up, gives way to
            // the last page that has rows.
            currentPage = Math.Max(1, Math.Min(currentPage, (totalCount + pageSize - 1) / pageSize));

            //Get follow ups
            query.Skip((currentPage - 1) * pageSize).Take(pageSize);
            // Example with 51 matches and pageSize 25: the clamp allows up to (51+24)/25 = 3
            // pages, and page 3 skips 50 rows, leaving 1. With 0 matches the clamp yields page 1
            // and the read returns nothing.
            List<FollowUpModel> allFollowUps = FollowUpRepository.Read(query);

            if (currentPage == 1)
            {
                ButtonPrev.Enabled = false;
            }
            else
            {
                ButtonPrev.Enabled = true;
            }
            // Next is disabled once this page reaches the last row. With 50 matches on page 2, 50
            // <= 50 disables it.
            if (totalCount <= currentPage * pageSize)
            {
                ButtonNext.Enabled = false;
            }
            else
            {
                ButtonNext.Enabled = true;
            }

            // A new table is built on every load, so any checkbox ticks on the previous page's
            // rows do not carry over.
            DataTable table = new DataTable();

            table.Columns.Add("Id", typeof(Int64));
            table.Columns.Add("Phone", typeof(String));
            table.Columns.Add("Created", typeof(DateTime));

            foreach (var item in allFollowUps)
            {
                table.Rows.Add(item.id, item.phone, item.created_at);
            }

            DataGridViewFollowUpList.DataSource = table;
            DataGridViewFollowUpList.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Only rows on the current page can be checked, so only those can be deleted. They are
        /// deleted one by one, followed by a single reload.
        /// </summary>
        private void ButtonDeleteSelected_Click(object sender, EventArgs e)
        {
            DialogResult MsgBoxResult = MessageBox.Show("Are you sure to delete selected follow up from list?", "Delete follow ups", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);

            if (MsgBoxResult != DialogResult.Yes)
            {
                return;
            }

            foreach (DataGridViewRow row in this.DataGridViewFollowUpList.Rows)
            {
                // Convert.ToBoolean turns a null cell value into false, so rows never clicked are
                // skipped.
                if (Convert.ToBoolean(row.Cells["IsChecked"].Value))
                {
                    FollowUpRepository.Delete(new FollowUpModel { id = Convert.ToInt64(row.Cells["Id"].Value) });
                }
            }
            LoadFollowUpList();
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            DialogResult MsgBoxResult = MessageBox.Show("Are you sure to clear follow up list?", "Clear follow ups", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);

            if (MsgBoxResult != DialogResult.Yes)
            {
                return;
            }

            // Truncate is called without the query, so the phone filter does not limit what is
            // cleared.
            FollowUpRepository.Truncate();
            LoadFollowUpList();
        }

        /// <summary>
        /// The same filter as the grid is used, but without Skip/Take, so every match is exported,
        /// not just the visible page.
        /// </summary>
        private void ButtonExport_Click(object sender, EventArgs e)
        {
            //Build query model
            SqlQuery query = new SqlQuery();
            if (TextBoxPhone.Text != "")
            {
                query.Where("followUps.phone", "LIKE", "%" + TextBoxPhone.Text + "%");
            }

            //Get follow ups
            List<FollowUpModel> allFollowUps = FollowUpRepository.Read(query);

            if (allFollowUps.Count == 0)
            {
                MessageBox.Show("Follow up list is empty");
                return;
            }

            try
            {
                //Setup save file dialog
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Export follow up list";
                saveFileDialog1.FileName = "follow_up.csv";
                saveFileDialog1.DefaultExt = "csv";
                saveFileDialog1.Filter = "All files (*.*)|*.*";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The StreamWriter overwrites any existing file at the chosen path. It writes
                    // a "Phone" header line and then one number per line.
                    using (var writer = new StreamWriter(saveFileDialog1.FileName))
                    {
                        writer.WriteLine("Phone");
                        foreach (var item in allFollowUps)
                        {
                            writer.WriteLine(item.phone);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Any failure, from the dialog or from writing, is reported as the full exception
                // text.
                MessageBox.Show(error.ToString());
            }
        }

        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            // A new search returns to page 1, so an earlier page number cannot point past the
            // narrower result.
            currentPage = 1;
            LoadFollowUpList();
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
            // The button states keep this within range, and LoadFollowUpList clamps it again
            // regardless.
            currentPage += 1;
            LoadFollowUpList();
        }

        private void ButtonPrev_Click(object sender, EventArgs e)
        {
            // Prev is disabled on page 1, so this does not drop below 1 through the UI.
            currentPage -= 1;
            LoadFollowUpList();
        }
    }
}
