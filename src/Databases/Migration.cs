/*
 * Brings the SQLite file database.db up to the schema version held in VariableClass.SQLVersion,
 * then seeds default rows. Initial opens one connection and hands it to MakeMigration, which
 * creates the migrations table if sqlite_master lacks it, reads the newest recorded version, and
 * lets StartMigration run each numbered migration class above it. A new migrations row is written
 * only when no row exists yet or when the returned version differs from the stored one. After the
 * connection is closed, InitialData inserts default keywords and settings through the
 * repositories, each only when a lookup finds none.
 */
using System;
using System.Data.SQLite;
using TordeTec.Repositories;
using TordeTec.Models;
using TordeTec.Databases.Migrations;
using TordeTec.Libraries;

namespace TordeTec.Databases
{
    public static class Migration
    {
        public static void Initial()
        {
            // The connection is disposed of even when a statement throws, so the file is not held.
            using (SQLiteConnection sqliteConnection = CreateConnection())
            {
                MakeMigration(sqliteConnection);
            }
        }

        private static SQLiteConnection CreateConnection()
        {
            SQLiteConnection sqlite_conn;

            // The data source is a relative path, so the file is opened in the process's working
            // directory.
            sqlite_conn = new SQLiteConnection("Data Source=database.db; Version = 3; New = True; Compress = True;");

            sqlite_conn.Open();

            return sqlite_conn;
        }

        private static void MakeMigration(SQLiteConnection sqliteConnection)
        {
            SQLiteCommand sqlite_cmd;


            sqlite_cmd = sqliteConnection.CreateCommand();


            // sqlite_master lists the tables in the file, so a count of 0 means the migrations
            // table has not been created yet.
            sqlite_cmd.CommandText = "SELECT COUNT(name) as count FROM sqlite_master WHERE name = 'migrations';";


            SQLiteDataReader sqlite_datareader;

            sqlite_datareader = sqlite_cmd.ExecuteReader();

            sqlite_datareader.Read();

            // The count is compared as text, so only a value that prints as "0" leads to table
            // creation.
            if (sqlite_datareader["count"].ToString() == "0")
            {

                CreateMigrationTable(sqliteConnection);

            }

            sqlite_datareader.Close();

            //get sql version
            sqlite_cmd.CommandText = "SELECT COUNT(version) as count FROM migrations ORDER BY version DESC LIMIT 1";

            // COUNT always returns a single row, even on an empty table, so Read has a row to
            // read; a count of 0 means no migration has been recorded and the whole chain runs
            // from version 0.
            sqlite_datareader = sqlite_cmd.ExecuteReader();

            sqlite_datareader.Read();

            var readerCount = sqlite_datareader["count"];
            var maxSQLVersion = 0;

            if (readerCount.ToString() == "0")
            {
                maxSQLVersion = StartMigration(sqliteConnection, 0);

                sqlite_datareader.Close();

                // The version is joined into the SQL text as an integer, and SQLite fills
                // CURRENT_TIMESTAMP when the row is inserted.
                sqlite_cmd.CommandText = "INSERT INTO migrations (created_at, version) " +
                "VALUES(CURRENT_TIMESTAMP, " + maxSQLVersion + "); ";

                sqlite_cmd.ExecuteNonQuery();
            }
            else
            {

                sqlite_datareader.Close();

                //get sql version
                sqlite_cmd.CommandText = "SELECT version FROM migrations ORDER BY version DESC LIMIT 1";

                sqlite_datareader = sqlite_cmd.ExecuteReader();

                sqlite_datareader.Read();

                var readerVersion = sqlite_datareader["version"];

                // The stored value comes from a VARCHAR column, so Convert.ToInt32 turns it into
                // the number that StartMigration compares against.
                maxSQLVersion = StartMigration(sqliteConnection, Convert.ToInt32(readerVersion));

                //expect sql version up 
                if (maxSQLVersion != Convert.ToInt32(readerVersion))
                {
                    // Reached only when the returned version differs from the stored one. For
                    // example, a stored 1 with SQLVersion 3 runs Version2 and Version3 and records
                    // 3, while a stored 3 with SQLVersion 3 runs nothing and takes the else
                    // branch.
                    sqlite_datareader.Close();

                    sqlite_cmd.CommandText = "INSERT INTO migrations (created_at, version) " +
                    "VALUES(CURRENT_TIMESTAMP, " + maxSQLVersion + "); ";

                    sqlite_cmd.ExecuteNonQuery();
                }
                else
                {
                    sqlite_datareader.Close();
                }
            }

            // Seeding below goes through the repositories, which are not given this connection.
            sqliteConnection.Close();

            InitialData();
        }

        private static void CreateMigrationTable(SQLiteConnection sqliteConnection)
        {
            var myCommand = sqliteConnection.CreateCommand();

            // Versions sit in a text column and are turned back into integers when read.
            myCommand.CommandText = "CREATE TABLE migrations (created_at DATETIME, version VARCHAR(6));";

            myCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Each check uses &lt;=, so a lower starting version falls through every later step. A
        /// start of 0 runs all three classes, 2 runs only Version3, and 3 or above runs none. The
        /// result is always VariableClass.SQLVersion, whatever ran.
        /// </summary>
        private static int StartMigration(SQLiteConnection sqliteConnection, int version)
        {
            int maxSQLVersion = VariableClass.SQLVersion;

            if (version <= 0)
            {
                Version1.RunMigration(sqliteConnection);
            }

            if(version <= 1)
            {
                Version2.RunMigration(sqliteConnection);
            }

            if(version <= 2)
            {
                Version3.RunMigration(sqliteConnection);
            }

            return maxSQLVersion;
        }

        private static void InitialData()
        {

            // Each seed below is guarded by a lookup, so repeated start-ups leave one row of each
            // kind rather than duplicates.
            SqlQuery sqlQuery = new SqlQuery();

            sqlQuery.Where("keywords.first_keyword", "1");

            int keywordFirstKeyword = KeywordRepository.Read(sqlQuery).Count;


            if(keywordFirstKeyword == 0)
            {

                KeywordModel keywordModel = new KeywordModel();

                keywordModel.keyword = "First";
                keywordModel.first_keyword = true;

                KeywordRepository.Create(keywordModel);

            }

            SqlQuery sqlQueryForUnknownKeyword = new SqlQuery();


            sqlQueryForUnknownKeyword.Where("keywords.unknown_keyword", "1");

            int keywordUnknownKeyword = KeywordRepository.Read(sqlQueryForUnknownKeyword).Count;

            if (keywordUnknownKeyword == 0)
            {

                KeywordModel keywordModel = new KeywordModel();

                keywordModel.keyword = "Unknown";
                keywordModel.unknown_keyword = true;

                KeywordRepository.Create(keywordModel);
            }

            // Setting values are stored as strings: the flags as "true" or "false", the times as
            // "00:00:00", and the Unknown sent counter as "0".
            int settingMarkAsUnread = SettingRepository.Read("AND name = 'Mark as unread'").Count;

            if(settingMarkAsUnread == 0)
            {
                SettingModel settingModel = new SettingModel();

                settingModel.name = "Mark as unread";
                settingModel.value = "true";

                SettingRepository.Create(settingModel);
            }

            int settingScheduleTime = SettingRepository.Read("AND name = 'Schedule time'").Count;

            if(settingScheduleTime == 0)
            {
                SettingModel settingModel = new SettingModel();

                settingModel.name = "Schedule time";
                settingModel.value = "false";

                SettingRepository.Create(settingModel);
            }

            int settingStartTime = SettingRepository.Read("AND name = 'Start time'").Count;

            if(settingStartTime == 0)
            {
                SettingModel settingModel = new SettingModel();

                settingModel.name = "Start time";
                settingModel.value = "00:00:00";

                SettingRepository.Create(settingModel);
            }

            int settingEndTime = SettingRepository.Read("AND name = 'End time'").Count;

            if(settingEndTime  == 0)
            {
                SettingModel settingModel = new SettingModel();

                settingModel.name = "End time";
                settingModel.value = "00:00:00";

                SettingRepository.Create(settingModel);
            }

            int settingUnknownSent = SettingRepository.Read("AND name = 'Unknown sent'").Count;

            if(settingUnknownSent == 0)
            {
                SettingModel settingModel = new SettingModel();

                settingModel.name = "Unknown sent";
                settingModel.value = "0";

                SettingRepository.Create(settingModel);
            }
        }

    }
}
