/*
 * Reads a SQLite column as text, turning a database NULL into an empty string so callers skip a
 * null check.
 */
using System.Data.SQLite;
using System.Text;

namespace HelloCRM.Libraries
{
    public static class SqlReader
    {
        public static string SafeGetString(this SQLiteDataReader reader, int colIndex)
        {
            if (!reader.IsDBNull(colIndex))
            {
                return reader.GetString(colIndex);
            }

            return string.Empty;
        }
    }
}
