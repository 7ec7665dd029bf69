/*
 * Tests the follow-up list screen against the follow-up table. Each test empties the table, seeds
 * phones through FollowUpRepository.Add, opens FollowUpForm and drives its grid and buttons, then
 * checks both the grid and the table. Confirmations and the save dialog are answered through the
 * Ui helpers, and the table is left empty at the end.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TordeTec.Databases;
using TordeTec.Forms;
using TordeTec.Repositories;
using Xunit;

namespace TordeTec.Tests
{
    [Collection("Program")]
    public class FollowUpTests
    {
        private const string Grid = "DataGridViewFollowUpList";

        private static string[] Phones()
        {
            return FollowUpRepository.Read(new SqlQuery()).Select(f => f.phone).ToArray();
        }

        [Fact]
        public void FollowUpsAreListedDeletedClearedAndExported()
        {
            FollowUpRepository.Truncate();
            foreach (var phone in new[] { "601111", "602222", "603333", "604444" }) FollowUpRepository.Add(phone);
            var form = Ui.Show(new FollowUpForm());
            Assert.Equal(4, Ui.Find<DataGridView>(form, Grid).Rows.Count);

            // Deleting row 0 removes 601111. Rows 0 and 1 then hold 602222 and 603333, which are
            // ticked and deleted together, leaving only 604444.
            Assert.Equal("Are you sure to delete this follow up?", Ui.MessageBoxOf(() => Ui.ClickCell(form, Grid, "Delete", 0), DialogResult.Yes));
            Ui.ClickCell(form, Grid, "IsChecked", 0);
            Ui.ClickCell(form, Grid, "IsChecked", 1);
            Ui.MessageBoxOf(() => Ui.Click(form, "ButtonDeleteSelected"), DialogResult.Yes);
            Assert.Equal(new[] { "604444" }, Phones());

            string csv = Path.Combine(ProgramFixture.WorkFolder, "follow-up-export.csv");
            Ui.Answering(() => Ui.Click(form, "ButtonExport"), d => Ui.ChooseFile(d, csv));
            // The export writes a "Phone" header and one line for each phone.
            Assert.Equal(new[] { "Phone", "604444" }, File.ReadAllLines(csv));

            Ui.MessageBoxOf(() => Ui.Click(form, "ButtonClear"), DialogResult.Yes);
            Assert.Empty(Phones());
            Assert.Equal(0, Ui.Find<DataGridView>(form, Grid).Rows.Count);
            Assert.Equal("Follow up list is empty", Ui.MessageBoxOf(() => Ui.Click(form, "ButtonExport")));
            form.Close();
        }

        [Fact]
        public void FollowUpsKeepOneRowPerPhoneAndAreSearchedAndPaged()
        {
            FollowUpRepository.Truncate();
            FollowUpRepository.Add("609000");
            // Adding the same phone twice leaves a single row.
            FollowUpRepository.Add("609000");
            Assert.Equal(new[] { "609000" }, Phones());
            // 30 more phones make 31 in all: a first page of 25 and a second of 6.
            for (int i = 10; i < 40; i++) FollowUpRepository.Add("6080" + i);

            var form = Ui.Show(new FollowUpForm());
            var grid = Ui.Find<DataGridView>(form, Grid);
            Assert.Equal(25, grid.Rows.Count);
            Ui.Click(form, "ButtonNext");
            Assert.Equal(6, grid.Rows.Count);
            Assert.False(Ui.Find<Button>(form, "ButtonNext").Enabled);
            Ui.Click(form, "ButtonPrev");
            Assert.False(Ui.Find<Button>(form, "ButtonPrev").Enabled);

            // A search from page 2 starts again at page 1.
            Ui.Click(form, "ButtonNext");
            // Only 608030 to 608039 contain "60803", so the search returns those 10 phones on page
            // 1.
            Ui.Find<TextBox>(form, "TextBoxPhone").Text = "60803";
            Ui.Click(form, "ButtonSearch");
            Assert.Equal(new[] { "608030", "608031", "608032", "608033", "608034", "608035", "608036", "608037", "608038", "608039" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Phone"].Value));
            form.Close();
            FollowUpRepository.Truncate();
        }
    }
}
