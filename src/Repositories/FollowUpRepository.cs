/*
 * Stores follow-up phone numbers in the followups table of SQLite, each row stamped with created
 * and updated times. The static constructor opens one connection that every method reuses for the
 * life of the process. Add is the upsert entry point: it looks the phone up through Read, then
 * delegates to Update or Create, while the other methods build SQL text by hand and run it
 * directly.
 */
using TordeTec.Databases;
using TordeTec.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace TordeTec.Repositories
{
    public static class FollowUpRepository
    {
        /// <summary>
        /// Opened once on first use of the class and never closed; LastInsertRowId in Create
        /// depends on it being this class's own connection.
        /// </summary>
        private static SQLiteConnection sqliteConnection;

        static FollowUpRepository()
        {
            sqliteConnection = BaseRepository.CreateConnection();
        }


        /// <summary>
        /// Upserts by phone: when rows already match, only the first one is updated, which just
        /// refreshes its updated_at since the phone is unchanged; otherwise a new row is inserted.
        /// </summary>
        public static void Add(string phone)
        {
            var sqlQuery = new SqlQuery();
            sqlQuery.Where("phone", phone);

            var followups = Read(sqlQuery);

            var followup = new FollowUpModel();
            followup.phone = phone;

            if (followups.Count > 0)
            {
                followup.id = followups[0].id;
                Update(followup);
            }
            else
            {
                Create(followup);
            }
        }

        public static long Create(FollowUpModel followupModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            // A single local time fills both created_at and updated_at, formatted yyyy-MM-dd
            // HH:mm:ss, the text that Read later parses back with Convert.ToDateTime.
            var timeNow = DateTime.Now;

            cmd.CommandText = @"INSERT INTO followups 
				(created_at, updated_at, phone) 
				VALUES(
				'" + timeNow.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + timeNow.ToString("yyyy-MM-dd HH:mm:ss") + @"'
				, '" + BaseRepository.SQLInjection(followupModel.phone) + @"'
				); ";

            cmd.ExecuteNonQuery();
            return sqliteConnection.LastInsertRowId;
        }

        public static List<FollowUpModel> Read(SqlQuery sqlQuery)
        {
            var cmd = sqliteConnection.CreateCommand();

            // Adds the table and column list to the caller's query; the loop below reads by
            // position, so this column order must stay id, created_at, updated_at, phone.
            cmd.CommandText = sqlQuery
                .From("followups")
                .Select(new string[] {
                            "id",
                            "created_at",
                            "updated_at",
                            "phone"
                }).ToSQL();

            var rdr = cmd.ExecuteReader();

            var modelList = new List<FollowUpModel>();
            while (rdr.Read())
            {
                var model = new FollowUpModel();
                model.id = rdr.GetInt64(0);
                model.created_at = Convert.ToDateTime(rdr.GetString(1));
                model.updated_at = Convert.ToDateTime(rdr.GetString(2));
                model.phone = rdr.GetString(3);

                modelList.Add(model);
            }
            // Closes the reader but not the shared connection, which later calls still need.
            rdr.Close();

            return modelList;
        }

        public static int Count(SqlQuery sqlQuery)
        {
            var cmd = sqliteConnection.CreateCommand();

            // Counts distinct ids under the caller's filter; the alias must match the rdr["count"]
            // lookup below.
            cmd.CommandText = sqlQuery.From("followups").Count("COUNT(DISTINCT followups.id) as count");

            var rdr = cmd.ExecuteReader();

            rdr.Read();
            int count = Convert.ToInt32(rdr["count"]);

            rdr.Close();
            return count;
        }

        public static long Update(FollowUpModel followupModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            var timeNow = DateTime.Now;

            // Only updated_at and phone are written; created_at keeps its value, and the method
            // returns the id it was given rather than a row count.
            cmd.CommandText = $@"UPDATE followups SET 
				updated_at = '{timeNow.ToString("yyyy-MM-dd HH:mm:ss")}'
				, phone = '{BaseRepository.SQLInjection(followupModel.phone)}'
				WHERE id = {followupModel.id};
			";
            cmd.ExecuteNonQuery();

            return followupModel.id;
        }

        public static void Delete(FollowUpModel followupModel)
        {
            {
                var cmd = sqliteConnection.CreateCommand();
                cmd.CommandText = $@"DELETE FROM followups
				WHERE id = {followupModel.id};
			";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes every row but keeps the table.
        /// </summary>
        public static void Truncate()
        {
            {
                var cmd = sqliteConnection.CreateCommand();
                cmd.CommandText = $@"DELETE FROM followups;";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
