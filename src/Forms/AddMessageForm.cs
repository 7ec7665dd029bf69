/*
 * A dialog that adds messages to one keyword and edits its text messages. There are three ways to
 * save: the Add button saves text, or creates or updates a row; the attachment button copies any
 * chosen file into the attachment directory; the audio button copies a .wav file into the audio
 * directory. New rows get an ordering one past the keyword's current highest. Each successful save
 * reloads the parent KeywordForm's message list for this keyword and closes the dialog. A loaded
 * attachment or audio message cannot be saved from here.
 */
using TordeTec.Libraries;
using TordeTec.Models;
using TordeTec.Repositories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TordeTec.Forms
{
    public partial class AddMessageForm : Form
    {
        /// <summary>
        /// The constructor replaces this with the opening KeywordForm, which gets LoadMessageList
        /// after each save.
        /// </summary>
        private KeywordForm parentForm = new KeywordForm();
        /// <summary>
        /// Zero means the Add button creates a new message; otherwise it updates this id.
        /// </summary>
        protected long formMessageId;
        protected long formKeywordId;
        /// <summary>
        /// Set by LoadMessage when the stored row is an attachment or audio message; FormValidation
        /// then refuses to save.
        /// </summary>
        protected bool isAttachmentMessage;

        /// <summary>
        /// The default ids of "0" mean adding a new message; Convert.ToInt64 throws on non-numeric
        /// text.
        /// </summary>
        public AddMessageForm(KeywordForm form, string keywordId = "0", string messageId = "0")
        {
            InitializeComponent();

            parentForm = form;
            formMessageId = Convert.ToInt64(messageId);
            formKeywordId = Convert.ToInt64(keywordId);

            LoadMessage(formMessageId);
        }

        protected void LoadMessage(long messageId)
        {
            if (messageId == 0)
            {
                return;
            }

            // Both the keyword id and the message id must match, so a message id from another
            // keyword loads nothing.
            List<MessageModel> messages = MessageRepository.Read(string.Format(
                    "AND keyword_id = {0} AND messages.id = {1} ",
                    formKeywordId,
                    messageId
                    ));

            if (messages.Count() <= 0)
            {
                return;
            }

            MessageModel message = messages.First();
            RichTextBoxMessage.Text = message.message_text;
            // The stored type is a string, so it is compared with the enum member names produced
            // by ToString.
            if(message.message_type == MessageModel.MessageType.Attachment.ToString() || message.message_type == MessageModel.MessageType.Audio.ToString())
            {
                isAttachmentMessage = true;
            }
        }

        private bool FormValidation()
        {
            bool isEveryThingCorrect = true;

            if (RichTextBoxMessage.Text == "")
            {
                ErrorProvider.SetError(RichTextBoxMessage, "Please enter message");
                isEveryThingCorrect = false;
            }
            else
            {
                ErrorProvider.SetError(RichTextBoxMessage, "");
            }

            // This check runs after the empty-text check and replaces its error text, since
            // SetError keeps only the last message.
            if (isAttachmentMessage)
            {
                ErrorProvider.SetError(RichTextBoxMessage, "Attachment path cannot be edited, please delete this message and reupload attachment");
                isEveryThingCorrect = false;
            }

            return isEveryThingCorrect;
        }

        private void ButtonAddMessage_Click(object sender, EventArgs e)
        {
            if (!FormValidation())
            {
                return;
            }

            MessageModel messageModel = new MessageModel();
            messageModel.message_text = RichTextBoxMessage.Text;
            // Saving through this button always stores a Text message, even in edit mode.
            messageModel.message_type = MessageModel.MessageType.Text.ToString();

            if (formMessageId == 0)
            {
                // Fetches the row with the highest ordering. For example, if the highest is 3, the
                // new message gets 4; with no rows it gets 0.
                List<MessageModel> messages = MessageRepository.Read(string.Format(
                    "AND keyword_id = {0} ORDER BY ordering DESC LIMIT 1 ",
                    formKeywordId
                    ));
                int ordering = 0;
                if (messages.Count() > 0)
                {
                    ordering = messages.First().ordering + 1;
                }

                messageModel.ordering = ordering;
                messageModel.keyword_id = formKeywordId;

                MessageRepository.Create(messageModel);
            }
            else
            {
                messageModel.id = formMessageId;
                // Update keeps the message's current position; if the row is not found, ordering
                // falls back to 0.
                List<MessageModel> messages = MessageRepository.Read(string.Format(
                    "AND id = {0}",
                    formMessageId
                    ));
                int ordering = 0;
                if (messages.Count() > 0)
                {
                   ordering = messages.First().ordering;
                }
                messageModel.ordering = ordering;
                MessageRepository.Update(messageModel);
            }

            parentForm.LoadMessageList(formKeywordId.ToString());
            Close();
        }

        private void AddFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The directory is created before the copy so File.Copy has a target folder.
                if (!Directory.Exists(VariableClass.AttachmentDirectory))
                {
                    Directory.CreateDirectory(VariableClass.AttachmentDirectory);
                }

                // The destination is the directory string joined directly to the file name with no
                // separator added, so that value must end in one. Overwrite is true, so a file
                // with the same name is replaced.
                File.Copy(openFileDialog.FileName, VariableClass.AttachmentDirectory + openFileDialog.SafeFileName, true);

                List<MessageModel> messages = MessageRepository.Read(string.Format(
                    "AND keyword_id = {0} ORDER BY ordering DESC LIMIT 1 ",
                    formKeywordId
                    ));
                int ordering = 0;
                if (messages.Count() > 0)
                {
                    ordering = messages.First().ordering + 1;
                }

                // message_text stores the path of the copied file rather than text, which is why
                // LoadMessage flags such rows as not editable.
                MessageRepository.Create(new MessageModel()
                {
                    message_text = VariableClass.AttachmentDirectory + openFileDialog.SafeFileName,
                    message_type = MessageModel.MessageType.Attachment.ToString(),
                    ordering = ordering,
                    keyword_id = formKeywordId
                });

                parentForm.LoadMessageList(formKeywordId.ToString());
                Close();
            }
        }

        private void ButtonAudio_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (!Directory.Exists(VariableClass.AudioDirectory))
                {
                    Directory.CreateDirectory(VariableClass.AudioDirectory);
                }

                // The extension check is case-sensitive, so a file ending in ".WAV" is rejected.
                // It runs after the directory is created, so a rejected file still leaves that
                // folder in place.
                if(Path.GetExtension(openFileDialog.FileName) != ".wav")
                {
                    MessageBox.Show("Only .wav format is supported.");
                    return;
                }

                // As with attachments, a same-named file already in the audio directory is
                // overwritten.
                File.Copy(openFileDialog.FileName, VariableClass.AudioDirectory + openFileDialog.SafeFileName, true);

                List<MessageModel> messages = MessageRepository.Read(string.Format(
                    "AND keyword_id = {0} ORDER BY ordering DESC LIMIT 1 ",
                    formKeywordId
                    ));
                int ordering = 0;
                if (messages.Count() > 0)
                {
                    ordering = messages.First().ordering + 1;
                }

                // The audio row gets the same next ordering as the other two add paths.
                MessageRepository.Create(new MessageModel()
                {
                    message_text = VariableClass.AudioDirectory + openFileDialog.SafeFileName,
                    message_type = MessageModel.MessageType.Audio.ToString(),
                    ordering = ordering,
                    keyword_id = formKeywordId
                });

                parentForm.LoadMessageList(formKeywordId.ToString());
                Close();
            }
        }
    }
}
