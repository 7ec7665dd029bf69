using TordeTec.Databases;
using TordeTec.Models;
using TordeTec.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace TordeTec.Repositories
{
    // UserReportRepository use for user_reports table in database <br>
    // - Create method will create a new user report. <br>
    // - Read method to get user reports. <br>
    // - Count method to get total of user reports. <br>
    // - Update method to modify a user report item.
    public static class UserReportRepository
    {
        /// <summary>
        /// The static constructor opens one connection for the class, and every method here shares
        /// it.
        /// </summary>
        private static SQLiteConnection sqliteConnection;
        static UserReportRepository()
        {
            sqliteConnection = BaseRepository.CreateConnection();
        }

        /// <summary>
        /// Create method will create a new user report.
        /// </summary>
        /// <param name="userReportModel"></param>
        public static long Create(UserReportModel userReportModel)
        {
            var command = sqliteConnection.CreateCommand();
            // One timestamp feeds both created_at and updated_at, so a new row has them equal,
            // stored as text in the "yyyy-MM-dd HH:mm:ss" pattern.
            DateTime now = DateTime.Now;
            command = sqliteConnection.CreateCommand();
            command.CommandText = @"INSERT INTO user_reports 
				(created_at, updated_at, date, phone, count) 
				VALUES(
				@created_at, @updated_at
				, @date
				, @phone
				, @count
				); ";
            command.Parameters.AddWithValue("@created_at", now.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@updated_at", now.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@date", userReportModel.date ?? string.Empty);
            command.Parameters.AddWithValue("@phone", userReportModel.phone ?? string.Empty);
            command.Parameters.AddWithValue("@count", userReportModel.count);
            command.ExecuteNonQuery();
            // LastInsertRowId comes from the shared connection, so another insert on it in between
            // would give a different id.
            return sqliteConnection.LastInsertRowId;
        }

        /// <summary>
        /// Read method to get user reports.
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns>List of UserReportModel</returns>
        public static List<UserReportModel> Read(SqlQuery sqlQuery)
        {
            var command = sqliteConnection.CreateCommand();
            // The column order in Select must match the ordinals read below, 0 to 5.
            command.CommandText = sqlQuery.From("user_reports").Select(new string[] { "id", "created_at", "updated_at", "date", "phone", "count" }).ToSQL();
            SQLiteDataReader sqLiteDataReader = command.ExecuteReader();
            var result = new List<UserReportModel>();
            while (sqLiteDataReader.Read())
            {
                var userReportModel = new UserReportModel();
                userReportModel.id = sqLiteDataReader.GetInt64(0);
                // Convert.ToDateTime parses with the current culture; the stored "yyyy-MM-dd
                // HH:mm:ss" text is what it reads back.
                userReportModel.created_at = Convert.ToDateTime(sqLiteDataReader.GetString(1));
                userReportModel.updated_at = Convert.ToDateTime(sqLiteDataReader.GetString(2));
                userReportModel.date = sqLiteDataReader.GetString(3);
                userReportModel.phone = sqLiteDataReader.GetString(4);
                userReportModel.count = sqLiteDataReader.GetInt32(5);
                result.Add(userReportModel);
            }
            sqLiteDataReader.Close();
            return result;
        }

        /// <summary>
        /// Count method to get total of user reports.
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns>Int</returns>
        public static int Count(SqlQuery sqlQuery)
        {
            var command = sqliteConnection.CreateCommand();
            // The COUNT expression is aliased as count, and that name is what the reader looks up
            // below; DISTINCT keeps a joined query from counting one report twice.
            command.CommandText = sqlQuery.From("user_reports").Count("COUNT(DISTINCT user_reports.id) as count");
            DbDataReader item = command.ExecuteReader();
            // One result row is expected; the return value of Read is not checked.
            item.Read();
            int result = Convert.ToInt32(item["count"]);
            item.Close();
            return result;
        }
        /// <summary>
        /// Update method to modify a user report item.
        /// </summary>
        /// <param name="userReportModel"></param>
        public static long Update(UserReportModel userReportModel)
        {
            SQLiteCommand command = sqliteConnection.CreateCommand();
            DateTime now = DateTime.Now;
            command = sqliteConnection.CreateCommand();
            // created_at is left out of the SET list, so an update keeps the original creation
            // time.
            command.CommandText = @"UPDATE user_reports SET 
				updated_at = @updated_at
				, date = @date
				, phone = @phone
				, count = @count
				WHERE id = @id;
			";
            command.Parameters.AddWithValue("@updated_at", now.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@date", userReportModel.date ?? string.Empty);
            command.Parameters.AddWithValue("@phone", userReportModel.phone ?? string.Empty);
            command.Parameters.AddWithValue("@count", userReportModel.count);
            command.Parameters.AddWithValue("@id", userReportModel.id);
            command.ExecuteNonQuery();
            return userReportModel.id;
        }
    }
}
