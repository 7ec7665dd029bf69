/*
 * Tests the keyword screens and the SQL builder behind them. It covers KeywordForm's list with its
 * search and 25-row pages, AddKeywordForm adding, editing and refusing keywords, and the built-in
 * keywords with ids 1 and 2 that cannot be changed. Test keywords start with "tt-" and each test
 * searches for its own prefix, so other rows stay out of its grid. The last test checks the exact
 * SQL text SqlQuery builds.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TordeTec.Databases;
using TordeTec.Forms;
using TordeTec.Models;
using TordeTec.Repositories;
using Xunit;

namespace TordeTec.Tests
{
    [Collection("Program")]
    public class KeywordTests
    {
        private const string Grid = "DataGridViewKeywordList";

        /// <summary>
        /// An equality match on the keyword column, so a case-different or partial keyword is not
        /// returned.
        /// </summary>
        private static List<KeywordModel> Keywords(string keyword)
        {
            return KeywordRepository.Read(new SqlQuery().Where("keywords.keyword", keyword));
        }

        private static int RowOf(Form form, long id)
        {
            // Finds a keyword's grid index by its Id cell, which holds a long. Single throws if
            // the row is not shown.
            return Ui.Find<DataGridView>(form, Grid).Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells["Id"].Value == id).Index;
        }

        /// <summary>
        /// Opens the list and filters it, so the grid holds only rows matching the test's prefix.
        /// </summary>
        private static KeywordForm Search(string text)
        {
            var form = Ui.Show(new KeywordForm());
            Ui.Find<TextBox>(form, "TextBoxName").Text = text;
            Ui.Click(form, "ButtonSearch");
            return form;
        }

        [Fact]
        public void KeywordsAreAddedEditedAndDeletedThroughTheirForms()
        {
            var form = Search("tt-kw");
            // Answering clicks the button and fills in the dialog it opens. A ticked contain box
            // is stored as type "contain".
            Ui.Answering(() => Ui.Click(form, "ButtonAddKeyword"), add =>
            {
                Ui.Find<TextBox>(add, "TextBoxKeyword").Text = "tt-kw opening";
                Ui.Find<CheckBox>(add, "CheckBoxContainKeyword").Checked = true;
                Ui.Find<CheckBox>(add, "CheckBoxFollowUp").Checked = true;
                Ui.Click(add, "ButtonAdd");
            });
            var added = Keywords("tt-kw opening").Single();
            Assert.Equal("contain", added.type);
            Assert.True(added.is_followup);
            Assert.Equal("tt-kw opening", Ui.Find<Label>(form, "LabelMessageKeyword").Text);

            // The edit dialog opens with the stored type ticked. Unticking it stores type "" on
            // the same row, which keeps its id.
            Ui.Answering(() => Ui.ClickCell(form, Grid, "Edit", RowOf(form, added.id)), edit =>
            {
                Assert.True(Ui.Find<CheckBox>(edit, "CheckBoxContainKeyword").Checked);
                Ui.Find<TextBox>(edit, "TextBoxKeyword").Text = "tt-kw hours";
                Ui.Find<CheckBox>(edit, "CheckBoxContainKeyword").Checked = false;
                Ui.Click(edit, "ButtonAdd");
            });
            var edited = Keywords("tt-kw hours").Single();
            Assert.Equal(added.id, edited.id);
            Assert.Equal("", edited.type);

            // Answering No keeps the row and Yes deletes it. The grid then empties because the
            // "tt-kw" search matched only this keyword.
            Assert.Equal("Are you sure to delete this keyword?", Ui.MessageBoxOf(() => Ui.ClickCell(form, Grid, "Delete", RowOf(form, added.id)), DialogResult.No));
            Assert.Single(Keywords("tt-kw hours"));
            Ui.MessageBoxOf(() => Ui.ClickCell(form, Grid, "Delete", RowOf(form, added.id)), DialogResult.Yes);
            Assert.Empty(Keywords("tt-kw hours"));
            Assert.Equal(0, Ui.Find<DataGridView>(form, Grid).Rows.Count);
            form.Close();
        }

        [Fact]
        public void EmptyAndDuplicateKeywordsAreRefusedWhateverTheirCase()
        {
            long id = KeywordRepository.Create(new KeywordModel { keyword = "tt-dup Hello", type = "" });
            var list = Search("tt-dup");
            // Each pair holds an input and the error it must raise: an empty keyword, and an
            // existing keyword typed in another case.
            foreach (var refused in new[] { new[] { "", "Please enter keyword" }, new[] { "TT-DUP HELLO", "This keyword had been used" } })
            {
                var add = Ui.Show(new AddKeywordForm(list));
                var box = Ui.Find<TextBox>(add, "TextBoxKeyword");
                box.Text = refused[0];
                Ui.Click(add, "ButtonAdd");
                // A refused save keeps the dialog open. The error text is read from the form's
                // private ErrorProvider by reflection.
                Assert.False(add.IsDisposed);
                var errors = (ErrorProvider)typeof(AddKeywordForm).GetField("ErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(add);
                Assert.Equal(refused[1], errors.GetError(box));
                add.Close();
            }
            // The LIKE count shows that neither refused input was stored.
            Assert.Single(KeywordRepository.Read(new SqlQuery().Where("keywords.keyword", "LIKE", "tt-dup%")));

            // Its own row is no duplicate when a keyword is saved again.
            var edit = Ui.Show(new AddKeywordForm(list, id.ToString()));
            Ui.Find<CheckBox>(edit, "CheckBoxFollowUp").Checked = true;
            Ui.Click(edit, "ButtonAdd");
            Assert.True(edit.IsDisposed);
            Assert.True(Keywords("tt-dup Hello").Single().is_followup);
            list.Close();
        }

        [Fact]
        public void BuiltInKeywordsCannotBeEditedOrDeleted()
        {
            var form = Search("");
            Assert.Equal("First keyword cannot be edited.", Ui.MessageBoxOf(() => Ui.ClickCell(form, Grid, "Edit", RowOf(form, 1))));
            Assert.Equal("Unknown keyword cannot be edited.", Ui.MessageBoxOf(() => Ui.ClickCell(form, Grid, "Edit", RowOf(form, 2))));
            Assert.Equal("First keyword cannot be deleted.", Ui.MessageBoxOf(() => Ui.ClickCell(form, Grid, "Delete", RowOf(form, 1))));
            Assert.Equal("Unknown keyword cannot be deleted.", Ui.MessageBoxOf(() => Ui.ClickCell(form, Grid, "Delete", RowOf(form, 2))));
            // Both built-in keywords are still there after the refused edits and deletes.
            Assert.Equal(2, KeywordRepository.Count(new SqlQuery().WhereIn("keywords.id", "1", "2")));
            form.Close();
        }

        [Fact]
        public void KeywordListIsSearchedAndPagedBy25()
        {
            // 30 keywords, "tt-page 10" to "tt-page 39", fill a first page of 25 and a second of
            // 5.
            var ids = Enumerable.Range(10, 30).Select(i => KeywordRepository.Create(new KeywordModel { keyword = "tt-page " + i, type = "" })).ToList();
            try
            {
                var form = Search("tt-page");
                var grid = Ui.Find<DataGridView>(form, Grid);
                Assert.Equal(25, grid.Rows.Count);
                Assert.False(Ui.Find<Button>(form, "ButtonPrev").Enabled);
                Ui.Click(form, "ButtonNext");
                Assert.Equal(5, grid.Rows.Count);
                Assert.False(Ui.Find<Button>(form, "ButtonNext").Enabled);
                Ui.Click(form, "ButtonPrev");
                Assert.Equal(25, grid.Rows.Count);
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.StartsWith("tt-page", (string)r.Cells["Keyword"].Value));

                // A search from page 2 starts again at page 1.
                Ui.Click(form, "ButtonNext");
                Ui.Find<TextBox>(form, "TextBoxName").Text = "tt-page 12";
                Ui.Click(form, "ButtonSearch");
                // The narrower search shows one row and resets paging, so Prev is disabled again.
                Assert.Equal("tt-page 12", (string)grid.Rows.Cast<DataGridViewRow>().Single().Cells["Keyword"].Value);
                Assert.False(Ui.Find<Button>(form, "ButtonPrev").Enabled);
                form.Close();
            }
            finally
            {
                // Deleting by id alone is enough, so the rows are removed even when an assertion
                // fails.
                ids.ForEach(id => KeywordRepository.Delete(new KeywordModel { id = id }));
            }
        }

        [Fact]
        public void SqlQueryEscapesQuotesAndBuildsEachClause()
        {
            var query = new SqlQuery().From("keywords").Select("id", "keyword")
                .Where("keyword", "it's").OrWhere("keyword", "LIKE", "%o'k%")
                .WhereBetween("id", "1", "9").WhereIn("type", "a'", "b")
                .GroupBy("id", "keyword").OrderBy("id", "DESC").Skip(5).Take(10);
            // Quotes inside values are doubled, OrWhere and WhereBetween clauses are wrapped in
            // parentheses, and Skip and Take become LIMIT then OFFSET. Clauses are joined with
            // spaces even when empty, which leaves the two trailing spaces.
            const string where = "FROM keywords WHERE 1=1 AND keyword = 'it''s' OR (keyword LIKE '%o''k%') AND (id BETWEEN '1' AND '9') AND type IN ('a''', 'b') GROUP BY id, keyword ORDER BY id DESC LIMIT 10 OFFSET 5  ";
            // Count keeps every clause but replaces the select list with the expression it is
            // given.
            Assert.Equal("SELECT COUNT(*) as count " + where, query.Count("COUNT(*) as count"));
            Assert.Equal("SELECT id, keyword " + where, query.ToSQL());
            // With no select list and no conditions, the query still has "WHERE 1=1", and the
            // additional SQL goes last.
            Assert.Equal("SELECT * FROM settings WHERE 1=1  COLLATE NOCASE", new SqlQuery().From("settings").AdditionalSQL("COLLATE NOCASE").ToSQL());
        }
    }
}
