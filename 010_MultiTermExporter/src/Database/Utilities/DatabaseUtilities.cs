using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace MultiTermExporter.Database.Utilities
{
    /// <summary>
    /// Tells a termbase's type from its file extension (.sdltb Access, .ttb SQLite) and builds the
    /// connection strings of both.
    /// </summary>
    public static class DatabaseUtilities
    {
        private const string AccessExtension = ".sdltb";
        private const string SQLiteExtension = ".ttb";

        public static bool IsValidDatabaseFile(string filePath)
        {
            var extension = Path.GetExtension(filePath);
            return File.Exists(filePath) &&
                (extension.Equals(AccessExtension, StringComparison.OrdinalIgnoreCase) ||
                 extension.Equals(SQLiteExtension, StringComparison.OrdinalIgnoreCase));
        }

        public static DatabaseType DetermineDatabaseType(string filePath)
        {
            var extension = Path.GetExtension(filePath);
            if (extension.Equals(AccessExtension, StringComparison.OrdinalIgnoreCase))
                return DatabaseType.Access;
            if (extension.Equals(SQLiteExtension, StringComparison.OrdinalIgnoreCase))
                return DatabaseType.SQLite;
            throw new NotSupportedException($"Unsupported termbase file type: {extension}");
        }

        /// <summary>
        /// The other of the two types: an Access termbase converts to SQLite and the reverse.
        /// </summary>
        public static DatabaseType DetermineTargetDatabaseType(string sourceFilePath)
        {
            return DetermineDatabaseType(sourceFilePath) == DatabaseType.Access ? DatabaseType.SQLite : DatabaseType.Access;
        }

        /// <summary>
        /// Pooling is off for SQLite, so that closing the connection releases the file and folds its
        /// write-ahead log back into it.
        /// </summary>
        public static string CreateConnectionString(string filePath, DatabaseType databaseType)
        {
            return databaseType switch
            {
                DatabaseType.Access => new DbConnectionStringBuilder
                {
                    ["Provider"] = "Microsoft.ACE.OLEDB.12.0",
                    ["Data Source"] = filePath
                }.ConnectionString,
                DatabaseType.SQLite => new SqliteConnectionStringBuilder { DataSource = filePath, Pooling = false }.ConnectionString,
                _ => throw new NotSupportedException($"Database type {databaseType} is not supported")
            };
        }
    }
}
