/*
 * Manages the ordered messages of each keyword in the messages table of SQLite through one
 * connection per class. Read accepts a raw SQL fragment appended after WHERE 1 = 1, and ReadModels
 * turns a prepared command into models, which Resort also uses with a bound parameter. The sorting
 * methods read a keyword's messages, assign new ordering values in memory and save each through
 * Update, one statement per message.
 */
using TordeTec.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;

namespace TordeTec.Repositories
{
    public static class MessageRepository
    {
        private static SQLiteConnection sqliteConnection;

        static MessageRepository()
        {
            sqliteConnection = BaseRepository.CreateConnection();
        }


        public static long Create(MessageModel messageModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            var timeNow = DateTime.Now;

            // ordering and keyword_id are written as quoted literals even though ReadModels reads
            // them back as integers.
            cmd.CommandText = $@"INSERT INTO messages 
				(created_at, updated_at, message_text, message_type, ordering, keyword_id) 
				VALUES(
				'{timeNow.ToString("yyyy-MM-dd HH:mm:ss")}', '{timeNow.ToString("yyyy-MM-dd HH:mm:ss")}'
				, '{BaseRepository.SQLInjection(messageModel.message_text)}'
				, '{BaseRepository.SQLInjection(messageModel.message_type)}'
				, '{messageModel.ordering}'
				, '{messageModel.keyword_id}'
				); ";

            cmd.ExecuteNonQuery();
            return sqliteConnection.LastInsertRowId;
        }

        /// <summary>
        /// The fragment must begin with AND or ORDER BY to follow WHERE 1 = 1; the default empty
        /// string returns every message.
        /// </summary>
        public static List<MessageModel> Read(string filterQuery = "")
        {
            var cmd = sqliteConnection.CreateCommand();

            cmd.CommandText = $"SELECT id, created_at, updated_at, message_text, message_type, ordering, keyword_id FROM messages WHERE 1 = 1 {filterQuery}";

            return ReadModels(cmd);
        }

        /// <summary>
        /// Maps rows by position, so any command passed here must select these seven columns in
        /// this order: id, created_at, updated_at, message_text, message_type, ordering,
        /// keyword_id.
        /// </summary>
        private static List<MessageModel> ReadModels(SQLiteCommand cmd)
        {
            var rdr = cmd.ExecuteReader();

            var modelList = new List<MessageModel>();
            while (rdr.Read())
            {
                var model = new MessageModel();
                model.id = rdr.GetInt64(0);
                model.created_at = Convert.ToDateTime(rdr.GetString(1));
                model.updated_at = Convert.ToDateTime(rdr.GetString(2));
                model.message_text = rdr.GetString(3);
                model.message_type = rdr.GetString(4);
                model.ordering = rdr.GetInt32(5);
                model.keyword_id = rdr.GetInt64(6);

                modelList.Add(model);
            }
            rdr.Close();

            return modelList;
        }

        public static long Update(MessageModel messageModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            var timeNow = DateTime.Now;

            // keyword_id is not in the SET list, so Update cannot move a message to another
            // keyword.
            cmd.CommandText = $@"UPDATE messages SET 
				updated_at = '{timeNow.ToString("yyyy-MM-dd HH:mm:ss")}'
				, message_text = '{BaseRepository.SQLInjection(messageModel.message_text)}'
				, message_type = '{BaseRepository.SQLInjection(messageModel.message_type)}'
				, ordering = '{messageModel.ordering}'
				WHERE id = {messageModel.id};
			";
            cmd.ExecuteNonQuery();

            return messageModel.id;
        }

        public static long Delete(MessageModel messageModel)
        {
            {
                var cmd = sqliteConnection.CreateCommand();
                cmd.CommandText = $@"DELETE FROM messages
				WHERE id = {messageModel.id};
			";
                cmd.ExecuteNonQuery();
            }
            return messageModel.id;
        }

        /// <summary>
        /// Renumbers a keyword's messages from zero in their current order, closing gaps: orderings
        /// 3, 5 and 9 become 0, 1 and 2. Each message is saved separately, which also refreshes its
        /// updated_at.
        /// </summary>
        public static void Resort(string keywordId)
        {
            var cmd = sqliteConnection.CreateCommand();

            cmd.CommandText = "SELECT id, created_at, updated_at, message_text, message_type, ordering, keyword_id FROM messages WHERE 1 = 1 AND keyword_id = @keyword_id ORDER BY ordering asc";
            cmd.Parameters.AddWithValue("@keyword_id", keywordId);
            var messageModels = ReadModels(cmd);

            int i = 0;
            foreach (var msgModel in messageModels)
            {
                msgModel.ordering = i++;
                // Update rewrites text and type too, with the values just read, so only ordering
                // and updated_at change.
                Update(msgModel);
            }
        }

        /// <summary>
        /// Reads the same keyword's messages with ordering at or above the given one, ascending,
        /// and writes each back with an ordering counted up from the given value.
        /// </summary>
        public static void SortingUp(MessageModel messageModel)
        {
            var messageModels = Read($"AND keyword_id = {messageModel.keyword_id} AND ordering >= {messageModel.ordering} ORDER BY ordering asc");

            int i = messageModel.ordering;
            foreach (var msgModel in messageModels)
            {
                if (msgModel.id == messageModel.id)
                {
                    // The message being moved keeps the ordering the caller put on it.
                    msgModel.ordering = messageModel.ordering;
                    i++;
                }
                else if (msgModel.ordering == messageModel.ordering && msgModel.id != messageModel.id)
                {
                    msgModel.ordering = ++i;
                }
                else
                {
                    msgModel.ordering = i++;
                }

                Update(msgModel);
            }
        }

        public static void SortingDown(MessageModel messageModel)
        {
            var messageModels = Read($"AND keyword_id = {messageModel.keyword_id} AND ordering = {messageModel.ordering} OR id = {messageModel.id} ORDER BY ordering asc");

            foreach (var msgModel in messageModels)
            {
                if (msgModel.id == messageModel.id)
                {
                    msgModel.ordering = messageModel.ordering;
                }
                else if (msgModel.ordering == messageModel.ordering)
                {
                    msgModel.ordering = messageModel.ordering -= 1;
                }
                Update(msgModel);
            }
        }

        /// <summary>
        /// Empties the messages table for all keywords.
        /// </summary>
        public static void Truncate()
        {
            {
                var cmd = sqliteConnection.CreateCommand();
                cmd.CommandText = $@"DELETE FROM messages;";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
