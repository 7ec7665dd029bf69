/*
 * Shared helpers for the repositories: one opens a SQLite connection to database.db, the other
 * doubles single quotes in a value that will sit inside a quoted SQL literal.
 */
using System;
using System.Data.SQLite;

namespace TordeTec.Repositories
{
    class BaseRepository
    {
        public static SQLiteConnection CreateConnection()
        {
            SQLiteConnection sqlite_conn;
            sqlite_conn = new SQLiteConnection("Data Source=database.db; Version = 3; New = True; Compress = True;");
            sqlite_conn.Open();
            return sqlite_conn;
        }

        public static string SQLInjection(string param)
        {
            if (param == null)
                return param;

            return param.Replace("'", "''");
        }
    }
}
