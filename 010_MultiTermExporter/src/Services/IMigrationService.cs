using System;
using System.Linq;
using System.Threading.Tasks;
using MultiTermExporter.Database.SQLiteDatabase;

namespace MultiTermExporter.Services;

/// <summary>
/// Interface for the migration service that handles migrating data from Access to SQLite
/// </summary>
public interface IMigrationService
{
    /// <summary>
    /// Migrates data from the Access database to a SQLite database, creating a copy of the Access database first
    /// </summary>
    /// <param name="sourceTermbasePath">The path to the source termbase file</param>
    /// <param name="targetTermbasePath">The path to the target termbase file</param>
    /// <param name="progress">An optional progress reporter</param>
    /// <returns>True if the migration was successful, false otherwise</returns>
    Task<bool> MigrateTermbaseAsync(string sourceTermbasePath, string targetTermbasePath, IProgress<string>? progress = null);
}
