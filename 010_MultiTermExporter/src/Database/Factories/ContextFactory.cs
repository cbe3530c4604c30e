using Microsoft.EntityFrameworkCore;
using MultiTermExporter.Database.AccessDatabase;
using MultiTermExporter.Database.SQLiteDatabase;

namespace MultiTermExporter.Database.Factories
{
    /// <summary>
    /// Creates the context for a termbase of the given type and opens its connection, which stays
    /// open until the migration closes it.
    /// </summary>
    public static class ContextFactory
    {
        public static IFileBasedTermbaseContextBase CreateContext(DatabaseType databaseType, string connectionString)
        {
            IFileBasedTermbaseContextBase context = databaseType switch
            {
                DatabaseType.Access => new AccessTermbaseContext(connectionString),
                DatabaseType.SQLite => new SQLiteTermbaseContext(connectionString),
                _ => throw new NotSupportedException($"Database type {databaseType} is not supported")
            };
            context.Database.OpenConnection();
            return context;
        }
    }
}
