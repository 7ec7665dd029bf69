/*
 * Adds the unknown_sent table, a counter per date and phone that, unlike the Version1 tables, has
 * no created_at or updated_at columns.
 */
using System.Data.SQLite;

namespace TordeTec.Databases.Migrations
{
	public class Version2
	{
		public static void RunMigration(SQLiteConnection sqliteConnection)
		{
			// Run through migration
			var command = sqliteConnection.CreateCommand();
			command.CommandText = @"CREATE TABLE unknown_sent (
					id INTEGER PRIMARY KEY AUTOINCREMENT,
					date VARCHAR(10) NOT NULL,
					phone VARCHAR(150) NOT NULL,
					count INT DEFAULT 0
				);";

			command.ExecuteNonQuery();
		}
	}
}
