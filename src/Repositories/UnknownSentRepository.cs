/*
 * Stores and loads rows of the unknown_sent table, each holding a date, a phone and a count. The
 * static constructor opens one connection through BaseRepository.CreateConnection the first time
 * the class is used, and Create, Read and Update all run their commands on it. Writes use bound
 * parameters and store empty strings for a null date or phone. Read gets its filter from a
 * SqlQuery and fills in the table name and column list itself.
 */
using TordeTec.Databases;
using TordeTec.Models;
using TordeTec.Repositories;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace TordeTec.Repositories
{
    // UnknownSentRepository use for unknown message follow up
    public static class UnknownSentRepository
    {
        /// <summary>
        /// Opened once and not closed in this class; every method creates its commands on it.
        /// </summary>
        private static SQLiteConnection sqliteConnection;
        static UnknownSentRepository()
        {
            sqliteConnection = BaseRepository.CreateConnection();
        }

        /// <summary>
        /// Create method will create a new unknown sent item.
        /// </summary>
        /// <param name="unknownSentModel"></param>
        public static long Create(UnknownSentModel unknownSentModel)
        {
            var command = sqliteConnection.CreateCommand();
            command.CommandText = @"INSERT INTO unknown_sent 
				(date, phone, count) 
				VALUES(
				 @date
				, @phone
				, @count
				); ";
            command.Parameters.AddWithValue("@date", unknownSentModel.date ?? string.Empty);
            command.Parameters.AddWithValue("@phone", unknownSentModel.phone ?? string.Empty);
            command.Parameters.AddWithValue("@count", unknownSentModel.count);
            command.ExecuteNonQuery();
            // LastInsertRowId belongs to the connection, so it is this insert's id only if no
            // other insert ran on the shared connection in between.
            return sqliteConnection.LastInsertRowId;
        }

        /// <summary>
        /// Read method to get list of unknown sent items.
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns>List of UnknownSentModel</returns>
        public static List<UnknownSentModel> Read(SqlQuery sqlQuery)
        {
            var command = sqliteConnection.CreateCommand();
            // The Select order must match the ordinals read below: 0 id, 1 date, 2 phone, 3 count.
            command.CommandText = sqlQuery.From("unknown_sent").Select(new string[] { "id", "date", "phone", "count" }).ToSQL();
            SQLiteDataReader sqLiteDataReader = command.ExecuteReader();
            var result = new List<UnknownSentModel>();
            // Each row becomes a new model; no matching rows give an empty list.
            while (sqLiteDataReader.Read())
            {
                var unknownSentModel = new UnknownSentModel();
                unknownSentModel.id = sqLiteDataReader.GetInt64(0);
                unknownSentModel.date = sqLiteDataReader.GetString(1);
                unknownSentModel.phone = sqLiteDataReader.GetString(2);
                unknownSentModel.count = sqLiteDataReader.GetInt32(3);
                result.Add(unknownSentModel);
            }
            // Closing the reader frees the shared connection for the next command.
            sqLiteDataReader.Close();
            return result;
        }
        /// <summary>
        /// Update method to modify an unknown sent item.
        /// </summary>
        /// <param name="unknownSentModel"></param>
        public static long Update(UnknownSentModel unknownSentModel)
        {
            SQLiteCommand command = sqliteConnection.CreateCommand();
            // Every column but id is overwritten, so the model must carry all current values, not
            // only the changed ones.
            command.CommandText = @"UPDATE unknown_sent SET 
				date = @date
				, phone = @phone
				, count = @count
				WHERE id = @id;
			";
            command.Parameters.AddWithValue("@date", unknownSentModel.date ?? string.Empty);
            command.Parameters.AddWithValue("@phone", unknownSentModel.phone ?? string.Empty);
            command.Parameters.AddWithValue("@count", unknownSentModel.count);
            command.Parameters.AddWithValue("@id", unknownSentModel.id);
            command.ExecuteNonQuery();
            // Returns the model's id whether or not any row matched it.
            return unknownSentModel.id;
        }
    }
}
