/*
 * Lists keywords in a paged, name-searchable grid and shows the messages of one chosen keyword in
 * a second grid. The constructor adds button columns to both grids and then loads the first page;
 * clicks on those buttons are routed by column name. The field formKeywordId links the two grids:
 * View sets it, and every message action reads it to know which keyword's messages to change and
 * reload. The add and edit dialogs are given this form, whose public LoadKeywordList and
 * LoadMessageList can refresh either grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TordeTec.Databases;
using TordeTec.Repositories;

namespace TordeTec.Forms
{
    public partial class KeywordForm : Form
    {
        /// <summary>
        /// pageSize is rows per page, currentPage is one-based, and totalCount holds the match
        /// count from the latest LoadKeywordList, used to decide whether Next is enabled.
        /// </summary>
        private int pageSize = 25;
        private int currentPage = 1;
        private int totalCount = 0;
        /// <summary>
        /// Id of the keyword whose messages are shown, kept as a string; "0" means none is shown,
        /// and ButtonAddMessage_Click refuses to open its dialog in that state.
        /// </summary>
        public string formKeywordId = "0";

        public KeywordForm()
        {
            this.InitializeComponent();

            // Clears the designer's placeholder text so no keyword name shows until one is viewed.
            this.LabelMessageKeyword.Text = "";
            this.InitializeKeywordDataGridView();
            this.LoadKeywordList();
            this.MessageListButton();
        }

        /// <summary>
        /// Adds the View, Edit and Delete button columns and subscribes the click handler; it must
        /// run only once, since a second call would add duplicate columns and a second handler.
        /// </summary>
        protected void InitializeKeywordDataGridView()
        {
            DataGridViewButtonColumn btn0 = new DataGridViewButtonColumn()
            {
                Name = "View",
                HeaderText = "",
                Text = "View",
                Width = 35,
                UseColumnTextForButtonValue = true,
            };
            this.DataGridViewKeywordList.Columns.Add(btn0);

            DataGridViewButtonColumn btn1 = new DataGridViewButtonColumn()
            {
                Name = "Edit",
                HeaderText = "",
                Text = "Edit",
                Width = 50,
                UseColumnTextForButtonValue = true,
            };
            this.DataGridViewKeywordList.Columns.Add(btn1);
            DataGridViewButtonColumn btn2 = new DataGridViewButtonColumn()
            {
                Name = "Delete",
                HeaderText = "",
                Text = "Delete",
                Width = 55,
                UseColumnTextForButtonValue = true,
            };
            this.DataGridViewKeywordList.Columns.Add(btn2);

            this.DataGridViewKeywordList.CellClick += DataGridViewKeywordList_CellClick;
        }

        private void DataGridViewKeywordList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header row, which carries no keyword.
            if (e.RowIndex == -1)
            {
                return;
            }
            else if (e.ColumnIndex == this.DataGridViewKeywordList.Columns["View"].Index)
            {
                // The keyword id comes from the Id column, which is hidden after binding but still
                // present for these lookups.
                string keywordId = this.DataGridViewKeywordList.Rows[e.RowIndex].Cells["Id"].Value.ToString();
                this.formKeywordId = keywordId;
                this.LoadMessageList(keywordId);
            }
            else if (e.ColumnIndex == this.DataGridViewKeywordList.Columns["Edit"].Index)
            {
                string keywordId = this.DataGridViewKeywordList.Rows[e.RowIndex].Cells["Id"].Value.ToString();

                // Ids 1 and 2 are reserved keywords; Edit and Delete both refuse them, comparing
                // the id as a string.
                if (keywordId == "1")
                {
                    MessageBox.Show("First keyword cannot be edited.");
                    return;
                }
                else if (keywordId == "2")
                {
                    MessageBox.Show("Unknown keyword cannot be edited.");
                    return;
                }

                AddKeywordForm f = new AddKeywordForm(this, keywordId)
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                f.ShowDialog();
            }
            else if (e.ColumnIndex == this.DataGridViewKeywordList.Columns["Delete"].Index)
            {
                string keywordId = this.DataGridViewKeywordList.Rows[e.RowIndex].Cells["Id"].Value.ToString();

                if (keywordId == "1")
                {
                    MessageBox.Show("First keyword cannot be deleted.");
                    return;
                }
                else if (keywordId == "2")
                {
                    MessageBox.Show("Unknown keyword cannot be deleted.");
                    return;
                }

                // Only Yes deletes; No and Cancel both leave the keyword in place.
                DialogResult result = MessageBox.Show(
                    "Are you sure to delete this keyword?",
                    "Delete keyword",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Asterisk
                );

                if (result == DialogResult.Yes)
                {
                    KeywordRepository.Delete(new Models.KeywordModel() { id = Convert.ToInt64(keywordId) });
                    // The shown keyword's messages were deleted with it, so no keyword is viewed.
                    if (keywordId == this.formKeywordId)
                    {
                        this.formKeywordId = "0";
                        this.LabelMessageKeyword.Text = "";
                        this.DataGridViewMessage.DataSource = null;
                    }
                    this.LoadKeywordList();
                }
            }
        }

        public void LoadKeywordList()
        {
            SqlQuery query = new SqlQuery();

            // An empty search box adds no filter, so every keyword is counted and paged.
            if(this.TextBoxName.Text != "")
            {
                // Wrapping the text in % makes a substring match, so "ab" becomes "%ab%" and
                // matches "table".
                query.Where("keywords.keyword", "LIKE", "%" + this.TextBoxName.Text + "%");
            }

            // The count is taken before Skip and Take are applied, so it is the full number of
            // matches, not the size of one page.
            this.totalCount = KeywordRepository.Count(query);
            // A page left empty, as after deleting the last page's only keyword, gives way to the
            // last page that has rows.
            this.currentPage = Math.Max(1, Math.Min(this.currentPage, (this.totalCount + this.pageSize - 1) / this.pageSize));

            // With 51 matches and 25 per page there are (51+24)/25 = 3 pages; page 3 skips 50 rows
            // and returns 1. With 0 matches the clamp still gives page 1, which skips nothing.
            query.Skip((this.currentPage - 1) * this.pageSize).Take(this.pageSize);

            var keywords = KeywordRepository.Read(query);

            if (this.currentPage == 1)
            {
                this.ButtonPrev.Enabled = false;
            }
            else
            {
                this.ButtonPrev.Enabled = true;
            }

            // Next is off when this page reaches the end: 50 matches on page 2 gives 50 <= 50, so
            // it is disabled, while 51 matches leaves it enabled.
            if (this.totalCount <= (this.currentPage * this.pageSize))
            {
                this.ButtonNext.Enabled = false;
            }
            else
            {
                this.ButtonNext.Enabled = true;
            }

            // A new table is built on every load; Follow up is filled from is_followup and Created
            // from created_at.
            var keywordDataTable = new DataTable();
            keywordDataTable.Columns.Add("Id", typeof(Int64));
            keywordDataTable.Columns.Add("Keyword", typeof(string));
            keywordDataTable.Columns.Add("Follow up", typeof(string));
            keywordDataTable.Columns.Add("Created", typeof(DateTime));

            foreach (var variable in keywords)
            {
                keywordDataTable.Rows.Add(variable.id, variable.keyword, variable.is_followup, variable.created_at);
            }

            // Rebinding replaces the rows, while the button columns added in the constructor stay
            // on the grid.
            this.DataGridViewKeywordList.DataSource = keywordDataTable;
            this.DataGridViewKeywordList.Columns["Id"].Visible = false;
        }

        private void ButtonAddKeyword_Click(object sender, EventArgs e)
        {
            AddKeywordForm f = new AddKeywordForm(this)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            f.ShowDialog();
        }

        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            // A new search starts again from page 1 so that results are not shown from the middle
            // of the previous page count.
            this.currentPage = 1;
            this.LoadKeywordList();
        }

        /// <summary>
        /// Shows the name and ordered messages of the keyword with the given id; a null id is
        /// turned into an empty string.
        /// </summary>
        public void LoadMessageList(string keywordId)
        {
            SqlQuery query = new SqlQuery();

            query.Where("keywords.id", keywordId == null ? "" : keywordId);

            var keyword = KeywordRepository.Read(query);

            // If no keyword matches, it returns before touching the label or grid, so the previous
            // messages stay shown.
            if (keyword.Count() <= 0)
            {
                return;
            }

            var keywordModel = keyword.First();

            this.LabelMessageKeyword.Text = keywordModel.keyword;

            // Messages come sorted by ordering ascending, so the grid rows follow the ordering;
            // the Down handler compares that value with the row count.
            var messages = MessageRepository.Read("AND keyword_id = " + keywordModel.id + " ORDER BY ordering ASC ");

            var messageDataTable = new DataTable();
            messageDataTable.Columns.Add("Id", typeof(Int64));
            messageDataTable.Columns.Add("Message", typeof(string));
            // Ordering is bound but hidden below, and the Up and Down handlers read it back from
            // each row.
            messageDataTable.Columns.Add("Ordering", typeof(string));

            foreach (var message in messages)
            {
                messageDataTable.Rows.Add(message.id, message.message_text, message.ordering);

            }

            this.DataGridViewMessage.DataSource = messageDataTable;
            this.DataGridViewMessage.Columns["Id"].Visible = false;

            // A fixed width with wrapping, together with the grid's all-cells row autosizing, lets
            // long messages grow taller instead of wider.
            this.DataGridViewMessage.Columns["Message"].Width = 450;
            this.DataGridViewMessage.Columns["Message"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            this.DataGridViewMessage.Columns["Ordering"].Visible = false;
        }

        /// <summary>
        /// Adds the Edit, Up, Down and Delete columns to the message grid and subscribes its click
        /// handler; like the keyword setup, it must run only once.
        /// </summary>
        protected void MessageListButton()
        {
            DataGridViewButtonColumn btn0 = new DataGridViewButtonColumn()
            {
                Name = "Edit",
                HeaderText = "",
                Text = "Edit",
                UseColumnTextForButtonValue = true,
                Width = 35,
            };
            this.DataGridViewMessage.Columns.Add(btn0);

            DataGridViewButtonColumn btn1 = new DataGridViewButtonColumn()
            {
                Name = "Up",
                HeaderText = "",
                Text = "Up",
                UseColumnTextForButtonValue = true,
                Width = 30,
            };
            this.DataGridViewMessage.Columns.Add(btn1);

            DataGridViewButtonColumn btn2 = new DataGridViewButtonColumn()
            {
                Name = "Down",
                HeaderText = "",
                Text = "Down",
                UseColumnTextForButtonValue = true,
                Width = 40,
            };
            this.DataGridViewMessage.Columns.Add(btn2);

            DataGridViewButtonColumn btn3 = new DataGridViewButtonColumn()
            {
                Name = "Delete",
                HeaderText = "",
                Text = "Delete",
                UseColumnTextForButtonValue = true,
                Width = 55,
            };
            this.DataGridViewMessage.Columns.Add(btn3);

            this.DataGridViewMessage.CellClick += DataGridViewMessage_CellClick;
        }

        private void DataGridViewMessage_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            else if (e.ColumnIndex == this.DataGridViewMessage.Columns["Edit"].Index)
            {
                string messageId = this.DataGridViewMessage.Rows[e.RowIndex].Cells["Id"].Value.ToString();

                // The dialog gets the current keyword and this message's id; the close handler
                // reloads the messages once the dialog is dismissed.
                AddMessageForm f = new AddMessageForm(this, this.formKeywordId, messageId);
                f.FormClosing += (s, v) =>
                {
                    this.LoadMessageList(this.formKeywordId);
                };
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog();
            }
            else if (e.ColumnIndex == this.DataGridViewMessage.Columns["Delete"].Index)
            {
                string messageId = this.DataGridViewMessage.Rows[e.RowIndex].Cells["Id"].Value.ToString();

                // Unlike keyword deletion, no confirmation is asked; after the delete, Resort is
                // run for the keyword before the grid is reloaded.
                MessageRepository.Delete(new Models.MessageModel() { id = Convert.ToInt64(messageId) });
                MessageRepository.Resort(this.formKeywordId);

                this.LoadMessageList(this.formKeywordId);
            }
            else if (e.ColumnIndex == this.DataGridViewMessage.Columns["Up"].Index)
            {
                DataGridViewRow row = this.DataGridViewMessage.Rows[e.RowIndex];

                string messageId = row.Cells["Id"].Value.ToString();
                int ordering = Convert.ToInt32(row.Cells["Ordering"].Value.ToString());

                // Ordering 0 is the top position, so Up does nothing there; otherwise the prefix
                // decrement passes the target position, so ordering 3 is sent as 2.
                if (ordering == 0)
                {
                    return;
                }

                MessageRepository.SortingUp(new Models.MessageModel()
                {
                    id = Convert.ToInt64(messageId),
                    keyword_id = Convert.ToInt64(this.formKeywordId),
                    ordering = --ordering,
                });

                this.LoadMessageList(this.formKeywordId);
            }
            else if (e.ColumnIndex == this.DataGridViewMessage.Columns["Down"].Index)
            {
                DataGridViewRow row = this.DataGridViewMessage.Rows[e.RowIndex];

                string messageId = row.Cells["Id"].Value.ToString();
                int ordering = Convert.ToInt32(row.Cells["Ordering"].Value.ToString());

                // The last position is the row count minus one, since the grid allows no new row;
                // with 5 messages, ordering 4 returns, and ordering 2 is sent as 3.
                if (ordering == (this.DataGridViewMessage.Rows.Count - 1))
                {
                    return;
                }

                MessageRepository.SortingDown(new Models.MessageModel()
                {
                    id = Convert.ToInt64(messageId),
                    keyword_id = Convert.ToInt64(this.formKeywordId),
                    ordering = ++ordering,
                });

                this.LoadMessageList(this.formKeywordId);
            }
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
            // Next and Prev only move the page number; LoadKeywordList clamps it and resets both
            // buttons' enabled state.
            this.currentPage += 1;
            this.LoadKeywordList();
        }

        private void ButtonPrev_Click(object sender, EventArgs e)
        {
            this.currentPage -= 1;
            this.LoadKeywordList();
        }

        private void ButtonAddMessage_Click(object sender, EventArgs e)
        {
            // A keyword must first be chosen with View, which replaces the "0" that means none is
            // shown.
            if (this.formKeywordId == "0")
            {
                MessageBox.Show("Please select a keyword");
                return;
            }

            // "0" is passed where Edit passes a real message id, and no reload is hooked to this
            // dialog's closing, unlike Edit.
            AddMessageForm f = new AddMessageForm(this, this.formKeywordId, "0")
            {
                StartPosition = FormStartPosition.CenterParent
            };
            f.ShowDialog();
        }
    }
}
