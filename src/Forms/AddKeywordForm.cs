/*
 * A dialog that creates a keyword or edits an existing one. The second constructor loads the
 * stored keyword into the controls, and FormValidation rejects empty text and text already used by
 * another keyword. The Add button then creates or updates the row through KeywordRepository.
 * Finally it tells the KeywordForm that opened it to reload its keyword list, select this
 * keyword's id and load its messages, and then closes.
 */
using TordeTec.Databases;
using TordeTec.Models;
using TordeTec.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TordeTec.Forms
{
    public partial class AddKeywordForm : Form
    {
        /// <summary>
        /// The constructors replace this with the opening KeywordForm, which receives the refresh
        /// calls after a save.
        /// </summary>
        private KeywordForm parentForm = new KeywordForm();
        /// <summary>
        /// Zero means create mode, and the branches in FormValidation and ButtonAdd_Click depend on
        /// it; only the second constructor sets it.
        /// </summary>
        private long formKeywordId;

        public AddKeywordForm(KeywordForm form)
        {
            InitializeComponent();
            parentForm = form;
        }

        public AddKeywordForm(KeywordForm form, string formId)
        {
            InitializeComponent();
            parentForm = form;
            // A non-numeric id throws here, while "0" stays in create mode because LoadKeyword
            // returns at once.
            formKeywordId = Convert.ToInt64(formId);

            LoadKeyword(formKeywordId);
        }

        protected void LoadKeyword(long keywordId)
        {
            if (keywordId == 0)
            {
                return;
            }

            SqlQuery sqlQuery = new SqlQuery();
            sqlQuery.Where("keywords.id", keywordId.ToString());
            List<KeywordModel> keywords = KeywordRepository.Read(sqlQuery);

            // When no row matches, the controls stay empty, but formKeywordId is still nonzero, so
            // saving takes the update path.
            if(keywords.Count() <= 0)
            {
                return;
            }

            KeywordModel keyword = keywords.First();
            TextBoxKeyword.Text = keyword.keyword;
            CheckBoxFollowUp.Checked = keyword.is_followup;
            // Only the exact type "contain" ticks the box, which matches the two values
            // ButtonAdd_Click writes: "contain" or "".
            if (keyword.type == "contain")
            {
                CheckBoxContainKeyword.Checked = true;
            }
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool FormValidation()
        {
            bool isEveryThingCorrect = true;

            // Only an empty string fails; text made only of spaces passes this check.
            if (TextBoxKeyword.Text == "")
            {
                ErrorProvider.SetError(TextBoxKeyword, "Please enter keyword");
                isEveryThingCorrect = false;
            }
            else
            {
                ErrorProvider.SetError(TextBoxKeyword, "");
            }

            SqlQuery sqlQuery = new SqlQuery();
            // In edit mode the keyword's own row is left out, so saving it unchanged is not
            // reported as a duplicate.
            if (formKeywordId > 0)
            {
                sqlQuery.Where("keywords.id", "!=", formKeywordId.ToString());
            }
            sqlQuery.Where("keywords.keyword", TextBoxKeyword.Text);
            // Adds a COLLATE NOCASE clause to the generated SQL; in SQLite this makes the
            // comparison ignore ASCII letter case.
            sqlQuery.AdditionalSQL("COLLATE NOCASE");
            List<KeywordModel> keywords = KeywordRepository.Read(sqlQuery);
            if (keywords.Count > 0)
            {
                // SetError replaces any earlier message, so this duplicate error overwrites the
                // empty-text error set above.
                ErrorProvider.SetError(TextBoxKeyword, "This keyword had been used");
                isEveryThingCorrect = false;
            }

            return isEveryThingCorrect;
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            if (!FormValidation())
            {
                return;
            }

            KeywordModel keywordModel = new KeywordModel();
            keywordModel.keyword = TextBoxKeyword.Text;
            keywordModel.is_followup = CheckBoxFollowUp.Checked;

            if (CheckBoxContainKeyword.Checked)
            {
                keywordModel.type = "contain";
            }
            else
            {
                keywordModel.type = "";
            }

            if (formKeywordId == 0)
            {
                long keywordId = KeywordRepository.Create(keywordModel);

                // The list is reloaded before the selection is set, so the saved keyword is
                // already in it when its messages are loaded.
                parentForm.LoadKeywordList();
                parentForm.formKeywordId = keywordId.ToString();
                parentForm.LoadMessageList(keywordId.ToString());
            }
            else
            {
                keywordModel.id = formKeywordId;
                KeywordRepository.Update(keywordModel);

                parentForm.LoadKeywordList();
                parentForm.formKeywordId = formKeywordId.ToString();
                parentForm.LoadMessageList(formKeywordId.ToString());
            }

            Close();
        }
    }
}
