/*
 * Stores name and value pairs in the settings table of SQLite through a connection opened once in
 * the static constructor. Update finds rows by name, so callers can change a setting without
 * knowing its id.
 */
using TordeTec.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;

namespace TordeTec.Repositories
{
    public static class SettingRepository
    {
        private static SQLiteConnection sqliteConnection;

        static SettingRepository()
        {
            sqliteConnection = BaseRepository.CreateConnection();
        }

        public static long Create(SettingModel settingModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            var timeNow = DateTime.Now;

            cmd.CommandText = @"INSERT INTO settings 
				(created_at, updated_at, name, value) 
				VALUES(
				'" + timeNow.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + timeNow.ToString("yyyy-MM-dd HH:mm:ss") + @"'
				, '" + BaseRepository.SQLInjection(settingModel.name) + @"'
				, '" + BaseRepository.SQLInjection(settingModel.value) + @"'
				); ";

            cmd.ExecuteNonQuery();
            return sqliteConnection.LastInsertRowId;
        }

        /// <summary>
        /// filterQuery is appended after WHERE 1 = 1, so it must start with AND or an ORDER BY
        /// clause; left empty it returns every setting.
        /// </summary>
        public static List<SettingModel> Read(string filterQuery = "")
        {
            var cmd = sqliteConnection.CreateCommand();

            cmd.CommandText = $"SELECT id, created_at, updated_at, name, value FROM settings WHERE 1 = 1 {filterQuery}";
            var rdr = cmd.ExecuteReader();

            var modelList = new List<SettingModel>();
            while (rdr.Read())
            {
                var model = new SettingModel();
                model.id = rdr.GetInt64(0);
                model.created_at = Convert.ToDateTime(rdr.GetString(1));
                model.updated_at = Convert.ToDateTime(rdr.GetString(2));
                model.name = rdr.GetString(3);
                model.value = rdr.GetString(4);

                modelList.Add(model);
            }
            rdr.Close();

            return modelList;
        }

        public static long Update(SettingModel settingModel)
        {
            var cmd = sqliteConnection.CreateCommand();

            var timeNow = DateTime.Now;

            // Matches on name, not id: every row with that name gets the new value, and if none
            // exists nothing is written and no row is created.
            cmd.CommandText = @"UPDATE settings SET 
				updated_at = '" + timeNow.ToString("yyyy-MM-dd HH:mm:ss") + @"'
				, value = '" + BaseRepository.SQLInjection(settingModel.value) + @"'
				WHERE name = '" + BaseRepository.SQLInjection(settingModel.name) + @"';
			";
            cmd.ExecuteNonQuery();

            // Returns the model's id as passed in, which the UPDATE neither reads nor checks.
            return settingModel.id;
        }
    }
}
