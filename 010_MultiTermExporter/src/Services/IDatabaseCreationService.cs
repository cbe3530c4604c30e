using MultiTermExporter.Database;

namespace MultiTermExporter.Services
{
    /// <summary>
    /// Creates the target termbase of a migration.
    /// </summary>
    public interface IDatabaseCreationService
    {
        /// <summary>
        /// Creates a termbase of the given type at the path, with its tables and no rows, and
        /// returns its context with the connection open.
        /// </summary>
        Task<IFileBasedTermbaseContextBase> CreateDatabaseAsync(string filePath, DatabaseType databaseType);
    }
}
