/*
 * Tests for keyword messages, driven through the keyword window and its add/edit dialog, with each
 * result checked against the rows `MessageRepository` stores. `Viewing` opens a keyword through
 * search and its View cell. `Messages` reduces that keyword's stored rows to comparable strings,
 * so each step can be checked by content, kind and position. One test covers adding, editing,
 * reordering and deleting text messages. The other covers chosen files, which are copied into the
 * attachment or audio folder, checked for a .wav extension, and left unchanged by the edit dialog.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TordeTec.Forms;
using TordeTec.Libraries;
using TordeTec.Models;
using TordeTec.Repositories;
using Xunit;

namespace TordeTec.Tests
{
    [Collection("Program")]
    public class MessageTests
    {
        private const string Grid = "DataGridViewMessage";

        /// <summary>
        /// Each row becomes "text:type:ordering", such as "two:Text:1", so one array comparison
        /// checks content, kind and position together in ascending ordering.
        /// </summary>
        private static string[] Messages(long keywordId)
        {
            return MessageRepository.Read($"AND keyword_id = {keywordId} ORDER BY ordering ASC")
                .Select(m => m.message_text + ":" + m.message_type + ":" + m.ordering).ToArray();
        }

        /// <summary>
        /// The search must put this keyword in the first grid row, because View is clicked on row
        /// 0; the unique "tt-" names and the id assertion make that hold.
        /// </summary>
        private static KeywordForm Viewing(long keywordId, string keyword)
        {
            var form = Ui.Show(new KeywordForm());
            Ui.Find<TextBox>(form, "TextBoxName").Text = keyword;
            Ui.Click(form, "ButtonSearch");
            Ui.ClickCell(form, "DataGridViewKeywordList", "View", 0);
            Assert.Equal(keywordId.ToString(), form.formKeywordId);
            return form;
        }

        /// <summary>
        /// Serves both the add and the edit dialog, since both have the same message box and
        /// button.
        /// </summary>
        private static void TypeMessage(Form add, string text)
        {
            Ui.Find<RichTextBox>(add, "RichTextBoxMessage").Text = text;
            Ui.Click(add, "ButtonAddMessage");
        }

        [Fact]
        public void TextMessagesAreAddedEditedMovedAndDeleted()
        {
            long id = KeywordRepository.Create(new KeywordModel { keyword = "tt-msg", type = "" });
            var unselected = Ui.Show(new KeywordForm());
            // Clicking add on a fresh window, before any keyword is viewed, only shows a prompt,
            // which is answered with OK.
            Assert.Equal("Please select a keyword", Ui.MessageBoxOf(() => Ui.Click(unselected, "ButtonAddMessage")));
            unselected.Close();

            var form = Viewing(id, "tt-msg");
            foreach (var text in new[] { "one", "two", "three" })
            {
                // The click opens the add dialog modally, so the text is typed in through
                // `Answering` while the dialog is open; orderings follow the order of adding.
                Ui.Answering(() => Ui.Click(form, "ButtonAddMessage"), add => TypeMessage(add, text));
            }
            // Editing row 0 replaces its text but keeps its ordering of 0.
            Ui.Answering(() => Ui.ClickCell(form, Grid, "Edit", 0), edit => TypeMessage(edit, "ONE"));
            Assert.Equal(new[] { "ONE:Text:0", "two:Text:1", "three:Text:2" }, Messages(id));

            // Up on the top row and Down on the bottom row are both no-ops, as the unchanged order
            // below shows.
            Ui.ClickCell(form, Grid, "Up", 0);
            Ui.ClickCell(form, Grid, "Down", 2);
            Assert.Equal(new[] { "ONE:Text:0", "two:Text:1", "three:Text:2" }, Messages(id));
            // Up on row 2 swaps it with row 1: three takes ordering 1 and two takes 2.
            Ui.ClickCell(form, Grid, "Up", 2);
            Assert.Equal(new[] { "ONE:Text:0", "three:Text:1", "two:Text:2" }, Messages(id));
            // Down on row 0 swaps ONE and three, giving three, ONE, two.
            Ui.ClickCell(form, Grid, "Down", 0);
            Assert.Equal(new[] { "three:Text:0", "ONE:Text:1", "two:Text:2" }, Messages(id));

            // Deleting three at ordering 0 renumbers the rest from 0, leaving no gap.
            Ui.ClickCell(form, Grid, "Delete", 0);
            Assert.Equal(new[] { "ONE:Text:0", "two:Text:1" }, Messages(id));
            Assert.Equal(new[] { "ONE", "two" }, Ui.Find<DataGridView>(form, Grid).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Message"].Value));
            form.Close();
        }

        [Fact]
        public void AttachmentsAndWavAudioAreCopiedIntoTheirFoldersAndCannotBeEdited()
        {
            long id = KeywordRepository.Create(new KeywordModel { keyword = "tt-files", type = "" });
            // Each source file holds its own name as its text, so reading the copies later proves
            // the content was copied.
            string source = Path.Combine(ProgramFixture.WorkFolder, "chosen");
            Directory.CreateDirectory(source);
            foreach (var name in new[] { "tt-photo.jpg", "tt-voice.wav", "tt-voice.mp3" }) File.WriteAllText(Path.Combine(source, name), name);
            var form = Viewing(id, "tt-files");

            // Built directly with the keyword window and the keyword id; with no third argument
            // the dialog adds a new message.
            var attachment = Ui.Show(new AddMessageForm(form, id.ToString()));
            Ui.Answering(() => Ui.Click(attachment, "AddFileButton"), d => Ui.ChooseFile(d, Path.Combine(source, "tt-photo.jpg")));
            var audio = Ui.Show(new AddMessageForm(form, id.ToString()));
            string refusal = null;
            // Two modal forms open in turn: the file chooser, then the refusal box for the .mp3,
            // which is answered with OK.
            Ui.Answering(() => Ui.Click(audio, "ButtonAudio"), d => Ui.ChooseFile(d, Path.Combine(source, "tt-voice.mp3")), box => { refusal = Ui.MessageText(box); box.DialogResult = DialogResult.OK; });
            Assert.Equal("Only .wav format is supported.", refusal);
            Ui.Answering(() => Ui.Click(audio, "ButtonAudio"), d => Ui.ChooseFile(d, Path.Combine(source, "tt-voice.wav")));

            // The stored text is the destination path, which is the folder plus the file name.
            // Orderings 0 and 1 show that the refused .mp3 added no row.
            Assert.Equal(new[] { VariableClass.AttachmentDirectory + "tt-photo.jpg:Attachment:0", VariableClass.AudioDirectory + "tt-voice.wav:Audio:1" }, Messages(id));
            Assert.Equal("tt-photo.jpg", File.ReadAllText(VariableClass.AttachmentDirectory + "tt-photo.jpg"));
            Assert.Equal("tt-voice.wav", File.ReadAllText(VariableClass.AudioDirectory + "tt-voice.wav"));
            Assert.Equal(2, Ui.Find<DataGridView>(form, Grid).Rows.Count);

            // Passing the message id as a third argument opens the dialog on the existing
            // attachment row.
            var edit = Ui.Show(new AddMessageForm(form, id.ToString(), MessageRepository.Read($"AND keyword_id = {id} AND ordering = 0").Single().id.ToString()));
            // Submitting text on an attachment leaves the dialog open and the stored row as it
            // was.
            TypeMessage(edit, "changed");
            Assert.False(edit.IsDisposed);
            Assert.Equal(VariableClass.AttachmentDirectory + "tt-photo.jpg:Attachment:0", Messages(id)[0]);
            edit.Close();
            form.Close();
        }
    }
}
