/*
 * Adds a nullable type column to keywords, so it needs the Version1 table and fails if run twice.
 */
using System.Data.SQLite;

namespace TordeTec.Databases.Migrations
{
	public class Version3
	{
		public static void RunMigration(SQLiteConnection sqliteConnection)
		{
			// Run through migration
			var command = sqliteConnection.CreateCommand();

			command.CommandText = @"ALTER TABLE keywords ADD COLUMN type VARCHAR(150) NULL;";

			command.ExecuteNonQuery();
		}
	}
}
