/*
 * Persists keywords in the keywords table of SQLite, each with three flags and a type text. Like
 * the other repositories it keeps one connection per class, opened in the static constructor, and
 * builds its SQL as text. Read and Count take a SqlQuery to which they add the table, and Delete
 * also removes the messages tied to the keyword.
 */
using TordeTec.Databases;
using HelloCRM.Libraries;
using TordeTec.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace TordeTec.Repositories
{
    public static class KeywordRepository
    {
        private static SQLiteConnection sqliteConnection;

        static KeywordRepository()
        {
            sqliteConnection = BaseRepository.CreateConnection();
        }


        public static long Create(KeywordModel keywordModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            var timeNow = DateTime.Now;

            // Text fields pass through quote doubling and sit inside single quotes; the three
            // booleans are interpolated unquoted in their C# text form.
            cmd.CommandText = $@"INSERT INTO keywords 
				(created_at, updated_at, keyword, first_keyword, unknown_keyword, is_followup, type) 
				VALUES(
				'{timeNow.ToString("yyyy-MM-dd HH:mm:ss")}', '{timeNow.ToString("yyyy-MM-dd HH:mm:ss")}'
				, '{BaseRepository.SQLInjection(keywordModel.keyword)}'
				, {keywordModel.first_keyword}
				, {keywordModel.unknown_keyword}
				, {keywordModel.is_followup}
				, '{BaseRepository.SQLInjection(keywordModel.type)}'
				); ";

            cmd.ExecuteNonQuery();
            return sqliteConnection.LastInsertRowId;
        }

        public static List<KeywordModel> Read(SqlQuery sqlQuery)
        {
            var cmd = sqliteConnection.CreateCommand();

            // Positions 0 to 7 in the loop below follow this column list, so reordering it breaks
            // the mapping.
            cmd.CommandText = sqlQuery
                .From("keywords")
                .Select(new string[] {
                    "id",
                    "created_at",
                    "updated_at",
                    "keyword",
                    "first_keyword",
                    "unknown_keyword",
                    "is_followup",
                    "type"
                })
                .ToSQL();

            var rdr = cmd.ExecuteReader();

            var modelList = new List<KeywordModel>();
            while (rdr.Read())
            {
                var model = new KeywordModel();
                model.id = rdr.GetInt64(0);
                model.created_at = Convert.ToDateTime(rdr.GetString(1));
                model.updated_at = Convert.ToDateTime(rdr.GetString(2));
                model.keyword = rdr.GetString(3);
                model.first_keyword = rdr.GetBoolean(4);
                model.unknown_keyword = rdr.GetBoolean(5);
                model.is_followup = rdr.GetBoolean(6);
                // Only type is read through SafeGetString, so a NULL type becomes an empty string;
                // the other columns use the plain getters.
                model.type = rdr.SafeGetString(7);

                modelList.Add(model);
            }
            rdr.Close();

            return modelList;
        }

        public static int Count(SqlQuery sqlQuery)
        {
            var cmd = sqliteConnection.CreateCommand();

            // Counts distinct ids under the caller's filter; the alias matches the rdr["count"]
            // lookup below.
            cmd.CommandText = sqlQuery.From("keywords").Count("COUNT(DISTINCT keywords.id) as count");

            var rdr = cmd.ExecuteReader();

            rdr.Read();
            int count = Convert.ToInt32(rdr["count"]);

            rdr.Close();
            return count;
        }

        public static long Update(KeywordModel keywordModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            var timeNow = DateTime.Now;

            // first_keyword and unknown_keyword are not in the SET list, so changes to them on the
            // model are never saved here.
            cmd.CommandText = $@"UPDATE keywords SET 
				updated_at = '{timeNow.ToString("yyyy-MM-dd HH:mm:ss")}'
				, keyword = '{BaseRepository.SQLInjection(keywordModel.keyword)}'
				, is_followup = {keywordModel.is_followup}
				, type = '{BaseRepository.SQLInjection(keywordModel.type)}'
				WHERE id = {keywordModel.id};
			";
            cmd.ExecuteNonQuery();

            return keywordModel.id;
        }

        /// <summary>
        /// Deletes the keyword row first, then every message whose keyword_id points at it, as two
        /// separate commands with no transaction around them.
        /// </summary>
        public static void Delete(KeywordModel keywordModel)
        {
            {
                var cmd = sqliteConnection.CreateCommand();
                cmd.CommandText = $@"DELETE FROM keywords
				WHERE id = {keywordModel.id};
			";
                cmd.ExecuteNonQuery();
            }
            {
                var cmd = sqliteConnection.CreateCommand();
                cmd.CommandText = $@"DELETE FROM messages
				WHERE keyword_id = {keywordModel.id};
			";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
