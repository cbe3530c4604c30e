using System.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using MultiTermExporter.Database;
using MultiTermExporter.Database.Factories;
using MultiTermExporter.Database.Utilities;

namespace MultiTermExporter.Services
{
    public class DatabaseCreationService : IDatabaseCreationService
    {
        private readonly ILogger<DatabaseCreationService> _logger;

        public DatabaseCreationService(ILogger<DatabaseCreationService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// A file already at the path, such as the output of an earlier command-line run, is
        /// replaced. The folder is created when missing.
        /// </summary>
        public async Task<IFileBasedTermbaseContextBase> CreateDatabaseAsync(string filePath, DatabaseType databaseType)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath))!);
            File.Delete(filePath);

            var context = ContextFactory.CreateContext(databaseType, DatabaseUtilities.CreateConnectionString(filePath, databaseType));
            await context.Database.EnsureCreatedAsync();
            _logger.LogInformation("Created {DatabaseType} termbase {FilePath}", databaseType, filePath);
            return context;
        }
    }
}
