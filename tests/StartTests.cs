/*
 * Tests for the database that `Migration.Initial` builds as database.db in the current folder.
 * `Column` opens its own SQLite connection to a folder's file and returns each row's first value
 * as text, so a schema or its contents can be compared as plain arrays. One test checks the
 * tables, seeds and recorded version from the fixture's start, then runs `Initial` again and finds
 * nothing duplicated. The other builds a database by hand at version 1 and checks that only the
 * later upgrade is applied.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using TordeTec.Databases;
using TordeTec.Databases.Migrations;
using Xunit;

namespace TordeTec.Tests
{
    [Collection("Program")]
    public class StartTests
    {
        /// <summary>
        /// Reads only column 0 of each row, so the queries join fields with `||` when they need
        /// more than one.
        /// </summary>
        private static List<string> Column(string folder, string sql)
        {
            var values = new List<string>();
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "database.db")))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read()) values.Add(reader[0].ToString());
                }
            }
            return values;
        }

        /// <summary>
        /// `sqlite_sequence` is left out because SQLite creates it on its own for AUTOINCREMENT
        /// tables.
        /// </summary>
        private const string Tables = "SELECT name FROM sqlite_master WHERE type = 'table' AND name != 'sqlite_sequence' ORDER BY name";
        private const string KeywordColumns = "SELECT name FROM pragma_table_info('keywords')";

        [Fact]
        public void StartCreatesTheSchemaAndSeedsOnce()
        {
            string folder = ProgramFixture.WorkFolder;
            Assert.Equal(new[] { "followups", "keywords", "message_reports", "messages", "migrations", "settings", "unknown_sent", "user_reports" }, Column(folder, Tables));
            Assert.Contains("type", Column(folder, KeywordColumns));
            // A fresh database records one row, for version 3 alone, and no row for the versions
            // before it.
            Assert.Equal(new[] { "3" }, Column(folder, "SELECT version FROM migrations"));
            Assert.Equal(new[] { "1 First", "2 Unknown" }, Column(folder, "SELECT id || ' ' || keyword FROM keywords WHERE first_keyword OR unknown_keyword ORDER BY id"));
            Assert.Equal(new[] { "End time=00:00:00", "Mark as unread=true", "Schedule time=false", "Start time=00:00:00", "Unknown sent=0" },
                Column(folder, "SELECT name || '=' || value FROM settings ORDER BY name"));

            // The second run must add no migration row, settings row or seeded keyword, as the
            // counts below check.
            Migration.Initial();

            Assert.Equal(new[] { "1", "5" }, new[] { Column(folder, "SELECT COUNT(*) FROM migrations")[0], Column(folder, "SELECT COUNT(*) FROM settings")[0] });
            Assert.Equal("2", Column(folder, "SELECT COUNT(*) FROM keywords WHERE first_keyword OR unknown_keyword")[0]);
        }

        [Fact]
        public void DatabaseRecordedAtAnOlderVersionGetsOnlyTheLaterUpgrades()
        {
            // A separate folder keeps this database apart from the shared one in the work folder.
            string folder = Path.Combine(ProgramFixture.WorkFolder, "older");
            Directory.CreateDirectory(folder);
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "database.db")))
            {
                connection.Open();
                // The version 1 tables are built and recorded by hand, so `Initial` sees a
                // database already at version 1.
                Version1.RunMigration(connection);
                var command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE migrations (created_at DATETIME, version VARCHAR(6)); INSERT INTO migrations VALUES (CURRENT_TIMESTAMP, '1');";
                command.ExecuteNonQuery();
            }

            // Version1 running again would fail on its existing tables.
            Directory.SetCurrentDirectory(folder);
            // The finally restores the shared work folder even if the upgrade throws, since the
            // other tests read database.db from there.
            try { Migration.Initial(); }
            finally { Directory.SetCurrentDirectory(ProgramFixture.WorkFolder); }

            // The text sort gives "1", "3": the upgrade recorded only version 3, without a row for
            // version 2.
            Assert.Equal(new[] { "1", "3" }, Column(folder, "SELECT version FROM migrations ORDER BY version"));
            Assert.Contains("unknown_sent", Column(folder, Tables));
            Assert.Contains("type", Column(folder, KeywordColumns));
        }
    }
}
