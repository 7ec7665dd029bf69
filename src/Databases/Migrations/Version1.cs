/*
 * Creates the six base tables on an open SQLite connection by reusing one command, swapping its
 * CommandText and executing each statement in turn. Every table gets an autoincrement id plus
 * created_at and updated_at columns. The statements lack IF NOT EXISTS, so SQLite raises an error
 * if a table already exists. Tables created before that error stay unless the caller wraps the
 * call in a transaction.
 */
using System.Data.SQLite;

namespace TordeTec.Databases.Migrations
{
	public class Version1
	{
		public static void RunMigration(SQLiteConnection sqliteConnection)
		{
			// Run through migration
			var command = sqliteConnection.CreateCommand();
			command.CommandText = @"CREATE TABLE settings (
					id INTEGER PRIMARY KEY AUTOINCREMENT,
					created_at DATETIME NOT NULL,
					updated_at DATETIME NOT NULL,
					name VARCHAR(150) NOT NULL,
					value TEXT NULL
				);";

			// Each statement has to run before CommandText is replaced, because the command only
			// executes its current text.
			command.ExecuteNonQuery();

			command.CommandText = @"CREATE TABLE keywords (
					id INTEGER PRIMARY KEY AUTOINCREMENT,
					created_at DATETIME NOT NULL,
					updated_at DATETIME NOT NULL,
					keyword VARCHAR(150) NOT NULL,
					case_sensitive BOOLEAN DEFAULT FALSE,
					first_keyword BOOLEAN DEFAULT FALSE,
					unknown_keyword BOOLEAN DEFAULT FALSE,
					is_followup BOOLEAN DEFAULT FALSE
				);";

			command.ExecuteNonQuery();

			// keyword_id is a plain integer with no FOREIGN KEY constraint, so SQLite does not
			// check it against keywords.
			command.CommandText = @"CREATE TABLE messages (
					id INTEGER PRIMARY KEY AUTOINCREMENT,
					created_at DATETIME NOT NULL,
					updated_at DATETIME NOT NULL,
					message_text TEXT NOT NULL,
					message_type VARCHAR(25) NOT NULL,
					ordering INT DEFAULT 0,
					keyword_id INTEGER
				);";

			command.ExecuteNonQuery();

			command.CommandText = @"CREATE TABLE followups (
					id INTEGER PRIMARY KEY AUTOINCREMENT,
					created_at DATETIME NOT NULL,
					updated_at DATETIME NOT NULL,
					phone VARCHAR(150) NOT NULL
				);";

			command.ExecuteNonQuery();

			// message_reports and user_reports hold a count per date string plus keyword or phone;
			// count is 0 when an insert omits it.
			command.CommandText = @"CREATE TABLE message_reports (
					id INTEGER PRIMARY KEY AUTOINCREMENT,
					created_at DATETIME NOT NULL,
					updated_at DATETIME NOT NULL,
					date VARCHAR(10) NOT NULL,
					keyword VARCHAR(150) NOT NULL,
					count INT DEFAULT 0
				);";

			command.ExecuteNonQuery();

			command.CommandText = @"CREATE TABLE user_reports (
					id INTEGER PRIMARY KEY AUTOINCREMENT,
					created_at DATETIME NOT NULL,
					updated_at DATETIME NOT NULL,
					date VARCHAR(10) NOT NULL,
					phone VARCHAR(150) NOT NULL,
					count INT DEFAULT 0
				);";

			command.ExecuteNonQuery();
		}
	}
}
