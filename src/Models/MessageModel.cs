using TordeTec;
using System;

// MessageModel use for messages table. <br>
// There are three types text, attachment and audio
namespace TordeTec.Models
{
    public class MessageModel
    {
        public long id;
        public DateTime created_at;
        public DateTime updated_at;
        public string message_text;
        /// <summary>
        /// message_type is kept as text; the MessageType enum below lists the expected kinds: Text,
        /// Attachment and Audio.
        /// </summary>
        public string message_type;
        public int ordering;
        public long keyword_id;
        public enum MessageType
        {
            Text,
            Attachment,
            Audio
        }
    }
}
