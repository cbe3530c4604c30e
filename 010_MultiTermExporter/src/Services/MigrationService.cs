/*
 * Copies a termbase from an Access database into a newly created SQLite database, table by table,
 * and then builds SQLite-only extras from the copied data. MigrateTermbaseAsync works out both
 * database types from the source path, creates the target, opens the source, and disposes both
 * contexts in its finally block; any exception becomes a progress message and a false result. Each
 * table streams through a repository reader, is mapped row by row by a type switch over
 * IMappingService, and is saved in batches with retries, while concepts go through a separate bulk
 * path inside one transaction. After the copy, indexes and an FTS5 table are created, and then
 * each concept's XML is parsed to add term rows and entry fields. A mirror set of methods maps and
 * saves in the SQLite-to-Access direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;
using MultiTermExporter.Database;
using MultiTermExporter.Database.AccessDatabase;
using MultiTermExporter.Database.AccessDatabase.Models;
using MultiTermExporter.Database.Factories;
using MultiTermExporter.Database.SQLiteDatabase;
using MultiTermExporter.Database.Utilities;
using MultiTermExporter.Repositories.Access;
using MultiTermExporter.Repositories.SQLite;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace MultiTermExporter.Services
{
    /// <summary>
    /// Service for migrating data between different termbase formats (SQLite and Access)
    /// </summary>
    public class MigrationService : IMigrationService
    {
        private readonly ILogger<MigrationService> _logger;
        /// <summary>
        /// Handed to the FieldsManagerSQL created during term extraction, so its log entries carry
        /// that type's category rather than this service's.
        /// </summary>
        private readonly ILogger<FieldsManagerSQL> _fieldsManagerLogger;
        /// <summary>
        /// Creates the empty target database and returns the context that every write in the
        /// migration goes through.
        /// </summary>
        private readonly IDatabaseCreationService _databaseCreationService;
        /// <summary>
        /// Supplies the per-type MapToSQLite and MapToAccess overloads that both mapping switches
        /// dispatch to.
        /// </summary>
        private readonly IMappingService _mappingService;

        // Optimized batch sizes for performance
        private const int DEFAULT_BATCH_SIZE = 1000;
        /// <summary>
        /// Read and write batch size for the small Access tables and for concept reads during term
        /// extraction. It is also what CalculateOptimalBatchSize returns for tables of at most
        /// 100,000 rows.
        /// </summary>
        private const int LARGE_BATCH_SIZE = 50000;
        /// <summary>
        /// Used for blobs and search stats, and by CalculateOptimalBatchSize for tables above
        /// 1,000,000 rows.
        /// </summary>
        private const int STREAMING_BATCH_SIZE = 200000;
        /// <summary>
        /// Has the same value as STREAMING_BATCH_SIZE, so tables above 5,000,000 rows get the same
        /// 200,000-row batches as tables above 1,000,000.
        /// </summary>
        private const int MEMORY_PRESSURE_BATCH_SIZE = 200000;


        /// <summary>
        /// All four dependencies are stored as given and none is checked for null, so a missing one
        /// surfaces only when the migration first uses it.
        /// </summary>
        public MigrationService(IDatabaseCreationService databaseCreationService, 
                               IMappingService mappingService,
                               ILogger<MigrationService> logger, 
                               ILogger<FieldsManagerSQL> fieldsManagerLogger)
        {
            _databaseCreationService = databaseCreationService;
            _mappingService = mappingService;
            _logger = logger;
            _fieldsManagerLogger = fieldsManagerLogger;
        }

        /// <summary>
        /// Migrate termbase using existing contexts
        /// </summary>
        public async Task<bool> MigrateTermbaseAsync(string sourceTermbasePath, string targetTermbasePath, IProgress<string> progress = null)
        {
            // Declared outside the try so the finally block can dispose whichever contexts were
            // created before a failure; either may still be null there.
            IFileBasedTermbaseContextBase targetContext = null;
            IFileBasedTermbaseContextBase sourceContext = null;
            
            try
            {
                await ReportProgress(progress, "Starting migration...");
                _logger.LogInformation("Starting migration from {Source} to {Target}", 
                    sourceTermbasePath, targetTermbasePath);

                // Both database types are worked out from the source path; the target path is used
                // only when the target database is created below.
                var sourceDbType = DatabaseUtilities.DetermineDatabaseType(sourceTermbasePath);
                var targetDbType = DatabaseUtilities.DetermineTargetDatabaseType(sourceTermbasePath);

                await ReportProgress(progress, $"Source database type: {sourceDbType}, Target database type: {targetDbType}");

                // For now only implement Access -> SQLite migration (as specified)
                if (sourceDbType == DatabaseType.SQLite)
                {
                    // A SQLite source ends the run here with false, before any target database is
                    // created or any context is opened, so the finally block has nothing to
                    // dispose.
                    await ReportProgress(progress, "Migrating from SQLite to Access is not supported!");
                    return false;
                }

                // Create target database
                await ReportProgress(progress, "Creating target database...");
                // The target is created before the source is opened. If opening the source then
                // fails, the catch returns false and the finally block still disposes the target
                // context.
                targetContext = await _databaseCreationService.CreateDatabaseAsync(targetTermbasePath, targetDbType);

                // Create source context
                var sourceConnectionString = DatabaseUtilities.CreateConnectionString(sourceTermbasePath, sourceDbType);
                sourceContext = ContextFactory.CreateContext(sourceDbType, sourceConnectionString);


                // Check if migration is supported
                if (sourceDbType == DatabaseType.Access && targetDbType == DatabaseType.SQLite)
                {
                    await OptimizeSQLiteForBulkInsert(targetContext);
                    await MigrateAccessToSQLiteAsync(sourceContext, targetContext, progress);
                }
                else if (sourceDbType == DatabaseType.SQLite && targetDbType == DatabaseType.Access)
                {
                    await MigrateSQLiteToAccessAsync(sourceContext, targetContext, progress);
                }
                else
                {
                    // Thrown inside the try, so it reaches the catch below like any other failure,
                    // and the caller gets false instead of an exception.
                    throw new InvalidOperationException($"Migration from {sourceDbType} to {targetDbType} is not supported");
                }

                // Reached only after every step of the chosen direction returned without throwing.
                // Rows skipped during mapping or dropped during term extraction do not turn the
                // result false.
                _logger.LogInformation("Migration completed successfully");
                return true;
            }
            catch (Exception ex)
            {
                // Only the top-level message goes to the progress sink; the full exception,
                // including inner exceptions, goes to the log.
                var errorMsg = $"Migration failed: {ex.Message}";
                await ReportProgress(progress, errorMsg);
                _logger.LogError(ex, "Migration failed");
                return false;
            }
            finally
            {
                // Runs after success, after the early false return for a SQLite source, and after
                // a caught failure.
                DisposeContexts(targetContext, sourceContext);
            }
        }

        /// <summary>
        /// Every call pauses about 10 ms after reporting, even when progress is null. For that
        /// reason the loops below report only at intervals set by modulo checks rather than once
        /// per row.
        /// </summary>
        private static async Task ReportProgress(IProgress<string> progress, string message)
        {
            progress?.Report(message);
            await Task.Delay(10); // Small delay for UI responsiveness
        }

        /// <summary>
        /// WAL journaling lets readers and the writer work side by side, synchronous=NORMAL syncs
        /// to disk less often than FULL, and temp_store=MEMORY keeps temporary tables and indexes
        /// in RAM. The WAL mode is stored in the database file, while the other two settings last
        /// only for this connection.
        /// </summary>
        private async Task OptimizeSQLiteForBulkInsert(IFileBasedTermbaseContextBase context)
        {
            await context.Database.ExecuteSqlRawAsync("PRAGMA journal_mode=WAL").ConfigureAwait(false);
            await context.Database.ExecuteSqlRawAsync("PRAGMA synchronous=NORMAL").ConfigureAwait(false);
            await context.Database.ExecuteSqlRawAsync("PRAGMA temp_store=MEMORY").ConfigureAwait(false);
        }

        private async Task RestoreSQLiteSettings(IFileBasedTermbaseContextBase context)
        {
            await context.Database.ExecuteSqlRawAsync("PRAGMA synchronous = FULL");
            await context.Database.ExecuteSqlRawAsync("PRAGMA journal_mode = DELETE");
            await context.Database.ExecuteSqlRawAsync("PRAGMA locking_mode = NORMAL");
        }

        /// <summary>
        /// The target is closed and disposed before the source, and each one is skipped when it was
        /// never created.
        /// </summary>
        private static void DisposeContexts(IFileBasedTermbaseContextBase targetContext, IFileBasedTermbaseContextBase sourceContext)
        {
            if (targetContext != null)
            {
                targetContext.Database.CloseConnection();
                targetContext.Dispose();
            }
            if (sourceContext != null)
            {
                sourceContext.Database.CloseConnection();
                sourceContext.Dispose();
            }
        }

        /// <summary>
        /// Migrate from Access to SQLite with optimized streaming
        /// </summary>
        private async Task MigrateAccessToSQLiteAsync(IFileBasedTermbaseContextBase sourceContext, 
            IFileBasedTermbaseContextBase targetContext, IProgress<string> progress)
        {
            // Tables are copied one after another, and each is finished and saved before the next
            // starts. A failure that escapes any step propagates to MigrateTermbaseAsync, and
            // tables saved by earlier steps stay written.
            await ReportProgress(progress, "Migrating from Access to SQLite...");

            // Migration mit optimierten Batch-Größen und Streaming
            await MigrateBatchedDataOptimized<MtSystem, Database.SQLiteDatabase.Models.MtSystem>(
                sourceContext, targetContext, "Systems", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataOptimized<MtTermbaseProp, Database.SQLiteDatabase.Models.MtTermbaseProp>(
                sourceContext, targetContext, "Termbase Properties", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataOptimized<MtField, Database.SQLiteDatabase.Models.MtField>(
                sourceContext, targetContext, "Fields", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataOptimized<MtIndex, Database.SQLiteDatabase.Models.MtIndex>(
                sourceContext, targetContext, "Indexes", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataOptimized<MtCatalog, Database.SQLiteDatabase.Models.MtCatalog>(
                sourceContext, targetContext, "Catalogs", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataOptimized<MtCatalogObject, Database.SQLiteDatabase.Models.MtCatalogObject>(
                sourceContext, targetContext, "Catalog Objects", progress, LARGE_BATCH_SIZE);

            // The Access source type here is UniqueId, not MtUniqueId. MapSingleItem has a case
            // pairing exactly these two types; for a pairing with no case, every row maps to null
            // and is skipped.
            await MigrateBatchedDataOptimized<Database.AccessDatabase.Models.UniqueId, Database.SQLiteDatabase.Models.MtUniqueId>(
                sourceContext, targetContext, "Unique IDs", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataOptimized<MtLock, Database.SQLiteDatabase.Models.MtLock>(
                sourceContext, targetContext, "Locks", progress, LARGE_BATCH_SIZE);

            // Blobs and search stats use 200,000-row batches, four times the size used for the
            // tables above.
            await MigrateBatchedDataOptimized<MtBlob, Database.SQLiteDatabase.Models.MtBlob>(
                sourceContext, targetContext, "Blobs", progress, STREAMING_BATCH_SIZE);

            await MigrateBatchedDataOptimized<MtSearchStat, Database.SQLiteDatabase.Models.MtSearchStat>(
                sourceContext, targetContext, "Search Stats", progress, STREAMING_BATCH_SIZE);

            // Concepts separat und optimiert
            await ReportProgress(progress, "Migrating Concepts with optimized streaming...");
            // Concepts use the transaction-wrapped bulk path, whose batch size depends on the row
            // count rather than on a fixed constant.
            await MigrateLargeTableOptimized<MtConcept, Database.SQLiteDatabase.Models.MtConcept>(
                sourceContext, targetContext, "Concepts", progress);

            // The indexes are created before any term rows are inserted, so the term inserts
            // maintain them as they go instead of SQLite building them afterwards over a full
            // table.
            await CreateAdditionalIndexesAsync(targetContext);

            // The FTS table and its triggers must exist before term extraction, because the insert
            // trigger is what fills terms_fts as each term row is saved.
            await CreateFTSVirtualTableAsync(targetContext);

            // Terms aus Concepts extrahieren
            await ReportProgress(progress, "Migrating Terms...");
            // Terms are built from the concepts already copied into the target, so this step reads
            // the SQLite database, not Access. Field values are not copied table to table in this
            // direction; instead this step passes each concept's parsed XML to FieldsManagerSQL.
            await AddTermsFromConceptOptimized(progress, targetContext);
            
            // Final save
            await ReportProgress(progress, "Final save...");
            // Flushes any entities still tracked by the target context after the steps above.
            await targetContext.SaveChangesAsync();
        }

        /// <summary>
        /// Copies one large table inside a single target transaction. Rows are streamed from
        /// Access, mapped one at a time, and inserted in batches through BulkInsertAsync. A failure
        /// outside the per-row handling rolls back every batch of this table and rethrows.
        /// </summary>
        private async Task MigrateLargeTableOptimized<TSource, TTarget>(
    IFileBasedTermbaseContextBase sourceContext,
    IFileBasedTermbaseContextBase targetContext,
    string entityName,
    IProgress<string> progress)
    where TSource : class
    where TTarget : class
        {
            await ReportProgress(progress, $"Starting optimized migration for {entityName}...");

            var sourceRepo = new AccessRepository<TSource>(sourceContext);
            _logger.LogInformation("Starting high-performance migration for {EntityName}", entityName);

            // Step 1: Get total count quickly using the repository
            var totalCount = await sourceRepo.GetCountAsync();
            await ReportProgress(progress, $"Found {totalCount} {entityName} to migrate...");

            // An empty source returns here, before any transaction is opened.
            if (totalCount == 0)
            {
                await ReportProgress(progress, $"No {entityName} to migrate");
                return;
            }

            // Step 2: Use very large batches for better performance
            var batchSize = CalculateOptimalBatchSize(totalCount);
            _logger.LogInformation("Using batch size {BatchSize} for {EntityName} with {TotalCount} records",
                batchSize, entityName, totalCount);

            // Step 3: Process in batches with minimal memory footprint
            long processedCount = 0;
            // Wall-clock start time, used for the records-per-second figures in the progress and
            // completion messages.
            var startTime = DateTime.UtcNow;

            // Use bulk operations instead of Entity Framework tracking
            using var transaction = await targetContext.Database.BeginTransactionAsync();

            // Every batch saved below runs inside the transaction opened above, so nothing from
            // this table is committed until CommitAsync runs after the loop.
            try
            {
                // Disable change tracking completely
                if (targetContext is Microsoft.EntityFrameworkCore.DbContext dbContext)
                {
                    // These tracker settings stay on the target context after this method returns,
                    // so the index, FTS and term steps that follow also run with automatic change
                    // detection off and with untracked queries. AddRange and Add still mark
                    // entities as Added without detection.
                    dbContext.ChangeTracker.AutoDetectChangesEnabled = false;
                    dbContext.ChangeTracker.QueryTrackingBehavior = Microsoft.EntityFrameworkCore.QueryTrackingBehavior.NoTracking;
                }

                // Preallocated to the batch size and reused for every batch: it is cleared after
                // each flush rather than created again.
                var currentBatch = new List<TTarget>(batchSize);

                // Process source data in batches using the correct repository methods
                await foreach (var sourceItem in sourceRepo.GetAllBatchedAsync(batchSize))
                {
                    // BulkInsertAsync catches failures of both its bulk save and its per-row
                    // saves, so rows rejected there are logged and dropped without ending the
                    // loop. This catch logs anything else, such as a mapping error, and moves on
                    // to the next row.
                    try
                    {
                        // Direct mapping without intermediate collections
                        var mappedItem = MapSingleItem<TSource, TTarget>(sourceItem);
                        // Rows with no matching case in MapSingleItem come back null and are left
                        // out of the batch.
                        if (mappedItem != null)
                        {
                            currentBatch.Add(mappedItem);
                        }

                        // Flush batch when it reaches the optimal size
                        if (currentBatch.Count >= batchSize)
                        {
                            // Worked example: with 2,000,000 concepts the batch size is 200,000,
                            // so this flush runs ten times and processedCount goes 200,000,
                            // 400,000 and so on.
                            await BulkInsertAsync(targetContext, currentBatch, entityName);
                            processedCount += currentBatch.Count;

                            // Progress reporting with performance metrics
                            if (processedCount % 100000 == 0)
                            {
                                // processedCount grows only by full batches here. The 100,000
                                // check therefore fires on every 20th batch of 5,000, on every
                                // other batch of 50,000, and on every batch of 200,000.
                                var elapsed = DateTime.UtcNow - startTime;
                                // Guards against dividing by zero when no measurable time has
                                // passed.
                                var recordsPerSecond = elapsed.TotalSeconds > 0 ? processedCount / elapsed.TotalSeconds : 0;
                                await ReportProgress(progress,
                                    $"Migrated {processedCount:N0}/{totalCount:N0} {entityName} " +
                                    $"({(processedCount * 100.0 / totalCount):F1}%) " +
                                    $"- {recordsPerSecond:F0} records/sec");
                            }

                            // Aggressive memory management for large datasets
                            if (processedCount % 500000 == 0)
                            {
                                // A full collection, then the pending finalizers, then a second
                                // collection, so objects freed by finalizers are reclaimed too.
                                // With 200,000-row batches, processedCount is a multiple of
                                // 500,000 only at 1,000,000, 2,000,000 and so on. With 50,000-row
                                // batches that happens every tenth batch, and with 5,000-row
                                // batches every hundredth.
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                                GC.Collect(); // Second pass for better cleanup
                            }

                            // Clearing the list lets it hold the next batch. The tracker was
                            // already cleared inside BulkInsertAsync.
                            currentBatch.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogWarning(ex, "Failed to process {EntityName} item during large table migration", entityName);
                        // Continue processing other items
                    }
                }

                // Final batch
                if (currentBatch.Count > 0)
                {
                    // The remainder is always smaller than batchSize. For 2,345,678 concepts at
                    // 200,000 per batch, 11 full batches go out in the loop and the last 145,678
                    // rows are inserted here.
                    await BulkInsertAsync(targetContext, currentBatch, entityName);
                    processedCount += currentBatch.Count;
                }

                // Commit transaction
                await transaction.CommitAsync();

                var totalElapsed = DateTime.UtcNow - startTime;
                var avgRecordsPerSecond = totalElapsed.TotalSeconds > 0 ? processedCount / totalElapsed.TotalSeconds : 0;

                await ReportProgress(progress,
                    $"Completed {entityName}: {processedCount:N0} records in {totalElapsed.TotalMinutes:F1} minutes " +
                    $"({avgRecordsPerSecond:F0} records/sec)");

                _logger.LogInformation("Completed {EntityName}: {ProcessedCount} records in {Elapsed} ({RecordsPerSecond:F0} records/sec)",
                    entityName, processedCount, totalElapsed, avgRecordsPerSecond);
            }
            catch (Exception ex)
            {
                // The rollback discards every batch of this table saved so far. The rethrow
                // reaches MigrateTermbaseAsync, which reports the failure and returns false.
                _logger.LogError(ex, "Error during high-performance migration of {EntityName}", entityName);
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Worked examples: 80,000 rows or exactly 100,000 rows give 50,000; 250,000 rows give
        /// 5,000; 2,000,000 rows give 200,000; 6,000,000 rows also give 200,000.
        /// </summary>
        private int CalculateOptimalBatchSize(long totalRecords)
        {
            // Optimize batch size based on total record count
            return totalRecords switch
            {
                > 5000000 => MEMORY_PRESSURE_BATCH_SIZE, // 5M+ records
                > 1000000 => STREAMING_BATCH_SIZE,       // 1M+ records
                > 100000 => 5000,                        // 100K+ records
                _ => LARGE_BATCH_SIZE                     // < 100K records
            };
        }

        /// <summary>
        /// Inserts one batch through the context's DbSet, then clears the tracker so the saved
        /// entities are released. If the batch save fails, each entity is tried alone with its own
        /// save, and each failure is logged and skipped. A context that is not a DbContext is left
        /// untouched, and nothing is inserted.
        /// </summary>
        private async Task BulkInsertAsync<TTarget>(IFileBasedTermbaseContextBase context,
       List<TTarget> entities, string entityName) where TTarget : class
        {
            if (context is DbContext dbContext)
            {
                var dbSet = dbContext.Set<TTarget>();

                try
                {
                    // Bulk insert without individual tracking
                    dbSet.AddRange(entities);
                    await dbContext.SaveChangesAsync();

                    // Immediately clear tracking to free memory
                    dbContext.ChangeTracker.Clear();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Bulk insert failed for {EntityName}, attempting individual inserts", entityName);

                    // Fallback to individual inserts if bulk fails
                    dbContext.ChangeTracker.Clear();

                    // Worked example: a 5,000-row batch with one rejected row fails as a whole;
                    // then 4,999 rows are saved one by one, and the summary logs 4999/5000.
                    var successCount = 0;
                    foreach (var entity in entities)
                    {
                        try
                        {
                            dbSet.Add(entity);
                            await dbContext.SaveChangesAsync();
                            dbContext.ChangeTracker.Clear();
                            successCount++;
                        }
                        catch (Exception individualEx)
                        {
                            _logger.LogWarning(individualEx, "Failed to insert individual {EntityName} record", entityName);
                            // Clearing after a failed save drops the rejected entity, so it is not
                            // sent again with the next row's save.
                            dbContext.ChangeTracker.Clear();
                        }
                    }

                    _logger.LogInformation("Bulk insert fallback completed: {SuccessCount}/{TotalCount} {EntityName} records",
                        successCount, entities.Count, entityName);
                }
            }
        }

        /// <summary>
        /// Generic Access-to-SQLite copy for one table. Rows stream from an AccessRepository in
        /// pages of batchSize, are mapped one by one, and are saved through SaveBatchAsync each
        /// time batchSize mapped rows have gathered. A save that still fails after its retries
        /// propagates and ends the migration.
        /// </summary>
        private async Task MigrateBatchedDataOptimized<TSource, TTarget>(
            IFileBasedTermbaseContextBase sourceContext,
            IFileBasedTermbaseContextBase targetContext,
            string entityName,
            IProgress<string> progress,
            int batchSize = DEFAULT_BATCH_SIZE)
            where TSource : class
            where TTarget : class
        {
            await ReportProgress(progress, $"Migrating {entityName}...");

            var sourceRepo = new AccessRepository<TSource>(sourceContext);
            var targetRepo = new SQLiteRepository<TTarget>(targetContext);

            // Load total count with yield
            var totalCount = await sourceRepo.GetCountAsync();
            await ReportProgress(progress, $"Found {totalCount} {entityName} to migrate...");
            await Task.Delay(10);

            // An empty table returns early: no save is attempted and no completion message is
            // sent.
            if (totalCount == 0)
            {
                await ReportProgress(progress, $"No {entityName} to migrate");
                await Task.Delay(10);
                return;
            }

            long processedCount = 0;
            var targetBatch = new List<TTarget>(batchSize);

            // Stream processing to minimize memory usage
            await foreach (var sourceItem in sourceRepo.GetAllBatchedAsync(batchSize))
            {
                try
                {
                    // MapSingleItem dispatches on the runtime source type and requires TTarget to
                    // be the exact SQLite model for that type; any other pairing, including a
                    // source type with no case, returns null. The as TTarget cast also yields null
                    // if the mapper returns a different type.
                    var mappedItem = MapSingleItem<TSource, TTarget>(sourceItem);
                    if (mappedItem != null)
                    {
                        targetBatch.Add(mappedItem);
                    }

                    // Save batch when full
                    if (targetBatch.Count >= batchSize)
                    {
                        await SaveBatchAsync(targetRepo, targetContext, targetBatch, entityName);
                        processedCount += targetBatch.Count;

                        // Only full batches reach this point, so processedCount is always a
                        // multiple of batchSize and this check fires on every tenth save. With
                        // 50,000 rows per batch, that is one message every 500,000 rows.
                        if (processedCount % (batchSize * 10) == 0)
                        {
                            await ReportProgress(progress, $"Migrated {processedCount}/{totalCount} {entityName}...");
                        }

                        // Memory management
                        targetBatch.Clear();
                        
                    }
                }
                catch (Exception ex) when (targetBatch.Count < batchSize)
                {
                    // A row that fails to map is logged and skipped, and the loop moves on to the
                    // next row. A failed batch save leaves the batch full, so it is not caught here
                    // and fails the migration.
                    _logger.LogWarning($"Failed to migrate {entityName} item: {ex.Message}");
                    await Task.Delay(10);
                }
            }

            // Save remaining items
            if (targetBatch.Count > 0)
            {
                // The final partial batch is saved outside the loop's try, so a failure here also
                // propagates to the caller.
                await SaveBatchAsync(targetRepo, targetContext, targetBatch, entityName);
                processedCount += targetBatch.Count;
            }

            // The count covers saved rows only. Rows that failed to map or mapped to null are left
            // out, so it can be lower than the total reported at the start.
            await ReportProgress(progress, $"Completed migrating {processedCount} {entityName}");
        }

        /// <summary>
        /// Save batch with retry logic
        /// </summary>
        private async Task SaveBatchAsync<TTarget>(SQLiteRepository<TTarget> targetRepo,
            IFileBasedTermbaseContextBase targetContext, List<TTarget> batch, string entityName)
            where TTarget : class
        {
            // Makes at most three attempts. The catch filter is true only while retryCount is 0 or
            // 1, so the first two failures are logged and retried, and a third failure escapes
            // with its original exception.
            var retryCount = 0;
            const int maxRetries = 3;

            while (retryCount < maxRetries)
            {
                try
                {
                    await targetRepo.AddRangeAsync(batch);
                    await targetContext.SaveChangesAsync();
                    return; // Success
                }
                catch (Exception ex) when (retryCount < maxRetries - 1)
                {
                    retryCount++;
                    _logger.LogWarning($"Retry {retryCount} for saving {entityName} batch: {ex.Message}");

                    // Clear context and wait before retry
                    if (targetContext is DbContext dbContext)
                    {
                        // Clearing the tracker drops the entities staged by the failed attempt
                        // before the batch is added again on the next pass.
                        dbContext.ChangeTracker.Clear();
                    }
                    await Task.Delay(100);
                }
            }

            throw new InvalidOperationException($"Failed to save {entityName} batch after {maxRetries} retries");
        }

        /// <summary>
        /// Map single entity item (streaming version)
        /// </summary>
        private TTarget MapSingleItem<TSource, TTarget>(TSource sourceItem)
            where TSource : class
            where TTarget : class
        {
            // Spezifische Mapping-Aufrufe basierend auf konkreten Typen
            return sourceItem switch
            {
                MtBlob blob when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtBlob)
                    => _mappingService.MapToSQLite(blob) as TTarget,

                MtCatalog catalog when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtCatalog)
                    => _mappingService.MapToSQLite(catalog) as TTarget,

                MtCatalogObject catObj when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtCatalogObject)
                    => _mappingService.MapToSQLite(catObj) as TTarget,

                MtConcept concept when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtConcept)
                    => _mappingService.MapToSQLite(concept) as TTarget,

                MtField field when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtField)
                    => _mappingService.MapToSQLite(field) as TTarget,

                MtFieldsValue fieldsValue when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtFieldsValue)
                    => _mappingService.MapToSQLite(fieldsValue) as TTarget,

                MtIndex index when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtIndex)
                    => _mappingService.MapToSQLite(index) as TTarget,

                MtLock lockItem when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtLock)
                    => _mappingService.MapToSQLite(lockItem) as TTarget,

                MtSearchStat searchStat when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtSearchStat)
                    => _mappingService.MapToSQLite(searchStat) as TTarget,

                MtSystem system when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtSystem)
                    => _mappingService.MapToSQLite(system) as TTarget,

                MtTermbaseProp termbaseProp when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtTermbaseProp)
                    => _mappingService.MapToSQLite(termbaseProp) as TTarget,

                Database.AccessDatabase.Models.UniqueId uniqueId when typeof(TTarget) == typeof(Database.SQLiteDatabase.Models.MtUniqueId)
                    => _mappingService.MapToSQLite(uniqueId) as TTarget,

                _ => null
            };
        }

        /// <summary>
        /// Optimized terms extraction with streaming
        /// </summary>
        private async Task AddTermsFromConceptOptimized(IProgress<string> progress, IFileBasedTermbaseContextBase targetContext)
        {
            await ReportProgress(progress, "Processing concept XML data to extract terms...");

            // All three repositories share the target context, so terms added through termRepo are
            // saved by the same SaveChangesAsync call as whatever FieldsManagerSQL stages on that
            // context.
            var conceptRepo = new SQLiteRepository<Database.SQLiteDatabase.Models.MtConcept>(targetContext);
            var indexRepo = new SQLiteRepository<Database.SQLiteDatabase.Models.MtIndex>(targetContext);
            var termRepo = new SQLiteRepository<Database.SQLiteDatabase.Models.MtTerm>(targetContext);

            // Load languages index first
            var languages = await indexRepo.GetAllAsync();
            // The whole index table is read once, before any concept, and held in memory; it is
            // searched linearly for every term.
            var languagesList = languages.ToList();
            await ReportProgress(progress, $"Loaded {languagesList.Count} language indexes");

            // Get total count for progress reporting
            var conceptCount = await conceptRepo.GetCountAsync();
            await ReportProgress(progress, $"Found {conceptCount} concepts to process...");

            // With zero concepts the step ends here, so mtTerms and terms_fts stay empty.
            if (conceptCount == 0)
            {
                await ReportProgress(progress, "No concepts to process");
                return;
            }

            // Counts only the concepts whose processing reached the end of the try. Concepts that
            // throw earlier are not counted, so the closing message can report fewer than
            // conceptCount.
            long processedCount = 0;
            var termBatch = new List<Database.SQLiteDatabase.Models.MtTerm>(LARGE_BATCH_SIZE);
            var fieldsValuesBatch = new List<Database.SQLiteDatabase.Models.MtFieldsValue>(1000);

            // FieldsManagerSQL instance for this method
            var fieldsManagerSQL = new FieldsManagerSQL(targetContext, _fieldsManagerLogger);

            // Process concepts with optimized batch size
            await foreach (var concept in conceptRepo.GetAllBatchedAsync(LARGE_BATCH_SIZE))
            {
                try
                {
                    // A null or malformed Text throws here and lands in the outer catch, which
                    // logs the failure and skips the whole concept, including its terms and entry
                    // fields.
                    var conceptDoc = XDocument.Parse(concept.Text);
                    // The raw text is passed along only so that a parse error inside can be logged
                    // together with it.
                    var termDatas = ExtractTermsFromXml(conceptDoc, concept.Text);

                    // Process terms - IndexId aus der Sprache verwenden
                    foreach (var termData in termDatas)
                    {
                        // Index basierend auf LanguageCode finden
                        var language = languagesList.FirstOrDefault(l =>
                            l.Locale.Equals(termData.LanguageCode, StringComparison.OrdinalIgnoreCase) ||
                            l.Name.Equals(termData.Language, StringComparison.OrdinalIgnoreCase));

                        // Matching tries the index Locale against the language code first, then
                        // the index Name against the language name, both ignoring case, and takes
                        // the first index that fits. Terms whose language matches no index are
                        // dropped without a log entry. A null Locale, or a null Name that gets
                        // compared, throws, and the outer catch skips the concept.
                        if (language != null && !string.IsNullOrEmpty(termData.TermText))
                        {

                            // Worked example: a term Haus in a group whose code matches the Locale
                            // of index 3 becomes a row with IndexId 3 and the concept's ConceptId.
                            var term = new Database.SQLiteDatabase.Models.MtTerm
                            {
                                ConceptId = concept.ConceptId,
                                TermText = termData.TermText,
                                IndexId = language.Id
                            };
                            
                            try
                            {
                                // A failure while staging one term is logged, and the remaining
                                // terms of the concept are still added.
                                await termRepo.AddAsync(term);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogWarning(ex, "Failed to add term '{TermText}' for concept {ConceptId}",
                                    term.TermText, concept.ConceptId);
                            }

                        }
                    }

                    // Save entry fields of this concept
                    await fieldsManagerSQL.SaveEntryFieldsAsync(conceptDoc, concept.ConceptId);

                    // Save changes of this concept
                    try
                    {
                        // Saving once per concept keeps the tracker small, and clearing it
                        // afterwards drops the saved entities before the next concept is read.
                        await targetContext.SaveChangesAsync();
                        ((DbContext)targetContext).ChangeTracker.Clear();
                    }
                    catch (Exception ex)
                    {
                        // A failed save is logged and processing moves on to the next concept; it
                        // is not retried. Clearing the tracker drops the concept's unsaved terms, so
                        // they are not sent again with the next concept's save.
                        _logger.LogError(ex, "Error saving terms for concept {ConceptId}", concept.ConceptId);
                        ((DbContext)targetContext).ChangeTracker.Clear();
                    }

                    // Fortschrittsmeldung alle 1000 Begriffe
                    processedCount++;

                    // With one message per 1,000 concepts and the 10 ms pause in ReportProgress,
                    // 1,000,000 concepts add about 10 seconds of pauses.
                    if (processedCount % 1000 == 0)
                    {
                        await ReportProgress(progress, $"Processed {processedCount}/{conceptCount} concepts...");
                    }
                }
                catch (Exception ex)
                {
                    // A failed save of the entry fields, which also saves the terms, lands here; the
                    // tracker is cleared for the same reason as above.
                    _logger.LogWarning($"Failed to process concept {concept.ConceptId}: {ex.Message}");
                    ((DbContext)targetContext).ChangeTracker.Clear();
                }
            }

            // Save remaining terms
            if (termBatch.Count > 0)
            {
                await SaveBatchAsync(termRepo, targetContext, termBatch, "Terms");
            }

            // Save remaining fieldsValues
            if (fieldsValuesBatch.Count > 0)
            {
                await fieldsManagerSQL.SaveFieldsValues(fieldsValuesBatch);
                fieldsValuesBatch.Clear();
            }

            await ReportProgress(progress, $"Term extraction completed. Processed {processedCount} concepts.");
        }

        private string ConvertToJson(List<TermData> termDataList)
        {
            var jsonItems = termDataList.Select(td =>
                $"{{\"ConceptId\":\"{td.ConceptId}\",\"Language\":\"{td.Language}\",\"LanguageCode\":\"{td.LanguageCode}\",\"TermText\":\"{td.TermText}\"}}");

            return "[" + string.Join("\n", jsonItems) + "]";
        }
        /// <summary>
        /// Extract terms from XML content
        /// </summary>
        private List<TermData> ExtractTermsFromXml(XDocument doc, string xmlContent)
        {
            // Reads a concept document in which the first <c> element holds the concept id, and
            // each <lG> group has an <l> element whose lang and type attributes give the language
            // code and name, plus <t> elements holding the terms. Worked example: an <lG> with <l
            // lang=DE type=German> and a <t> of " Haus " yields one entry with LanguageCode DE,
            // Language German and TermText Haus.
            var results = new List<TermData>();

            try
            {
                // conceptId
                string conceptId = doc.Descendants("c").FirstOrDefault()?.Value ?? string.Empty;

                // Alle LanguageGroups
                var langGroups = doc.Descendants("lG");

                foreach (var lg in langGroups)
                {
                    // Descendants finds <lG> and <t> elements at any depth, but <l> must be a
                    // direct child of its group; a group without one contributes no terms.
                    var languageElement = lg.Element("l");

                    // A missing attribute becomes an empty string, which then matches only an
                    // index whose Locale or Name is also empty.
                    var languageCode = languageElement?.Attribute("lang")?.Value ?? string.Empty;
                    var language = languageElement?.Attribute("type")?.Value ?? string.Empty;

                    if (languageElement != null)
                    {
                        // Alle <t>-Elemente innerhalb dieses LanguageGroups
                        var terms = lg.Descendants("t");

                        foreach (var t in terms)
                        {
                            // Value joins the text of any nested elements as well. The result is
                            // trimmed, and a whitespace-only term is skipped.
                            string termText = t.Value?.Trim();
                            if (string.IsNullOrEmpty(termText))
                                continue;

                            results.Add(new TermData
                            {
                                ConceptId = conceptId,
                                Language = language,
                                LanguageCode = languageCode,
                                TermText = termText
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the full XML, and the terms collected up to that
                // point are still returned.
                _logger.LogError(ex, "Error parsing XML content: {XmlContent}", xmlContent);
            }

            return results;
        }

        /// <summary>
        /// Create additional indexes for efficient fieldsValues queries
        /// </summary>
        private async Task CreateAdditionalIndexesAsync(IFileBasedTermbaseContextBase context)
        {
            // Index für (index, level, path) - wird von GetIndexFieldsValuesAsync benötigt
            await context.Database.ExecuteSqlRawAsync(
                "CREATE INDEX IF NOT EXISTS idx_fields_values_combo ON mtFieldsValues ([index], [level], [path])")
                .ConfigureAwait(false);

            // Index für entryid - für Entry-Fields-Queries  
            await context.Database.ExecuteSqlRawAsync(
                "CREATE INDEX IF NOT EXISTS idx_fields_values_entryid ON mtFieldsValues ([entryid])")
                .ConfigureAwait(false);

            // Index für value - für Suche nach Werten
            await context.Database.ExecuteSqlRawAsync(
                "CREATE INDEX IF NOT EXISTS idx_fields_values_value ON mtFieldsValues ([value])")
                .ConfigureAwait(false);

            // Index für TermText - für schnelle Textsuche
            await context.Database.ExecuteSqlRawAsync(
                "CREATE INDEX IF NOT EXISTS idx_terms_termtext ON mtTerms(TermText)")
                .ConfigureAwait(false);
            // Index für TermText + IndexId - Such-Zugriff ohne Join zur Sprache
            await context.Database.ExecuteSqlRawAsync(
                "CREATE INDEX IF NOT EXISTS idx_terms_indexid_termtext ON mtTerms(IndexId, TermText)")
                .ConfigureAwait(false);
            // Index für ConceptId - für schnelle Join-Zugriffe
            await context.Database.ExecuteSqlRawAsync(
                "CREATE INDEX IF NOT EXISTS idx_terms_conceptid ON mtTerms(ConceptId)")
                .ConfigureAwait(false);
            // Index für ConceptId + IndexId - für schnelle Join-Zugriffe
            await context.Database.ExecuteSqlRawAsync(
                "CREATE INDEX IF NOT EXISTS idx_terms_conceptid_indexid ON mtTerms(ConceptId, IndexId)")
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Creates an FTS5 table over mtTerms.TermText as external content with rowid bound to
        /// TermId, plus three triggers that mirror inserts, updates and deletes on mtTerms into it.
        /// IF NOT EXISTS lets a repeated call leave existing objects in place. The tokenizer keeps
        /// diacritics, so a search without accents does not match accented terms, and prefix
        /// indexes for 2 and 3 characters speed up short prefix queries.
        /// </summary>
        private async Task CreateFTSVirtualTableAsync(IFileBasedTermbaseContextBase context)
        {
            try
            {
                // Create FTS5 virtual table
                await context.Database.ExecuteSqlRawAsync(@"
                    CREATE VIRTUAL TABLE IF NOT EXISTS terms_fts USING fts5(
                        TermText,
                        content='mtTerms',
                        content_rowid='TermId',
                        tokenize='unicode61 remove_diacritics 0',
	                    prefix = '2, 3'
                    )").ConfigureAwait(false);

                // Create triggers to keep FTS in sync
                await context.Database.ExecuteSqlRawAsync(@"
                    CREATE TRIGGER IF NOT EXISTS terms_fts_insert AFTER INSERT ON mtTerms BEGIN
                        INSERT INTO terms_fts(rowid, TermText) VALUES (new.TermId, new.TermText);
                    END").ConfigureAwait(false);

                // An external-content FTS table does not update itself. This trigger issues the
                // special 'delete' command with the old values before inserting the new ones, and
                // those old values must match what was indexed.
                await context.Database.ExecuteSqlRawAsync(@"
                    CREATE TRIGGER IF NOT EXISTS terms_fts_update AFTER UPDATE ON mtTerms BEGIN
                        INSERT INTO terms_fts(terms_fts, rowid, TermText) VALUES('delete', old.TermId, old.TermText);
                        INSERT INTO terms_fts(rowid, TermText) VALUES(new.TermId, new.TermText);
                    END").ConfigureAwait(false);

                await context.Database.ExecuteSqlRawAsync(@"
                    CREATE TRIGGER IF NOT EXISTS terms_fts_delete AFTER DELETE ON mtTerms BEGIN
                        INSERT INTO terms_fts(terms_fts, rowid, TermText) VALUES('delete', old.TermId, old.TermText);
                    END").ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogError("Failed to create FTS virtual table and triggers", ex);
                // Wrapping keeps the original exception as the inner exception;
                // MigrateTermbaseAsync catches this one and returns false.
                throw new InvalidOperationException("Failed to create FTS virtual table and triggers", ex);
            }
        }

        /// <summary>
        /// Migrate from SQLite to Access with optimized streaming
        /// </summary>
        private async Task MigrateSQLiteToAccessAsync(IFileBasedTermbaseContextBase sourceContext, 
            IFileBasedTermbaseContextBase targetContext, IProgress<string> progress)
        {
            // Same table-by-table shape as the other direction, but through the Access-bound
            // helpers. Concepts and field values are copied as plain tables in 1,000-row batches,
            // and no terms, indexes or FTS objects are built.
            await ReportProgress(progress, "Migrating from SQLite to Access...");

            // Migration mit optimierten Batch-Größen für Streams und Memory-Management
            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtSystem, MtSystem>(
                sourceContext, targetContext, "Systems", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtTermbaseProp, MtTermbaseProp>(
                sourceContext, targetContext, "Termbase Properties", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtField, MtField>(
                sourceContext, targetContext, "Fields", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtIndex, MtIndex>(
                sourceContext, targetContext, "Indexes", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtCatalog, MtCatalog>(
                sourceContext, targetContext, "Catalogs", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtCatalogObject,MtCatalogObject>(
                sourceContext, targetContext, "Catalog Objects", progress, LARGE_BATCH_SIZE);

            // Here the SQLite MtUniqueId is paired with the Access UniqueId model, matching the
            // case in MapSingleItemSQLiteToAccess.
            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtUniqueId, Database.AccessDatabase.Models.UniqueId>(
                sourceContext, targetContext, "Unique IDs", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtLock, MtLock>(
                sourceContext, targetContext, "Locks", progress, LARGE_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtBlob, MtBlob>(
                sourceContext, targetContext, "Blobs", progress, DEFAULT_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtConcept, MtConcept>(
                sourceContext, targetContext, "Concepts", progress, DEFAULT_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtFieldsValue, MtFieldsValue>(
                sourceContext, targetContext, "Fields Values", progress, DEFAULT_BATCH_SIZE);

            await MigrateBatchedDataSQLiteToAccessOptimized<Database.SQLiteDatabase.Models.MtSearchStat, MtSearchStat>(
                sourceContext, targetContext, "Search Stats", progress, DEFAULT_BATCH_SIZE);

            // Save all data
            await ReportProgress(progress, "Saving changes...");
            await targetContext.SaveChangesAsync();
        }

        /// <summary>
        /// Optimized migration from SQLite to Access with proper streaming
        /// </summary>
        private async Task MigrateBatchedDataSQLiteToAccessOptimized<TSource, TTarget>(
            IFileBasedTermbaseContextBase sourceContext,
            IFileBasedTermbaseContextBase targetContext,
            string entityName,
            IProgress<string> progress,
            int batchSize = DEFAULT_BATCH_SIZE)
            where TSource : class
            where TTarget : class
        {
            await ReportProgress(progress, $"Migrating {entityName}...");

            // Reads from SQLite and writes through an AccessRepository. Otherwise it follows the
            // same stream, map and batch cycle as MigrateBatchedDataOptimized, including the catch
            // filter that skips failed rows but lets a failed full-batch save escape.
            var sourceRepo = new SQLiteRepository<TSource>(sourceContext);
            var targetRepo = new AccessRepository<TTarget>(targetContext);
            
            // Load total count
            var totalCount = await sourceRepo.GetCountAsync();
            await ReportProgress(progress, $"Found {totalCount} {entityName} to migrate...");

            if (totalCount == 0)
            {
                await ReportProgress(progress, $"No {entityName} to migrate");
                return;
            }

            long processedCount = 0;
            var targetBatch = new List<TTarget>(batchSize);

            // Stream processing with proper async iteration
            await foreach (var sourceItem in sourceRepo.GetAllBatchedAsync(batchSize))
            {
                try
                {
                    // Returns null for a pairing with no case, and that row is skipped without a
                    // log entry.
                    var mappedItem = MapSingleItemSQLiteToAccess<TSource, TTarget>(sourceItem);
                    if (mappedItem != null)
                    {
                        targetBatch.Add(mappedItem);
                    }

                    // Save batch when it reaches the batch size
                    if (targetBatch.Count >= batchSize)
                    {
                        await SaveBatchSQLiteToAccessAsync(targetRepo, targetContext, targetBatch, entityName);
                        processedCount += targetBatch.Count;

                        // With 1,000-row batches, a progress message goes out every 10,000 rows.
                        if (processedCount % (batchSize * 10) == 0)
                        {
                            await ReportProgress(progress, $"Migrated {processedCount}/{totalCount} {entityName}...");
                        }

                        // Memory management - clear batch
                        targetBatch.Clear();
                    }
                }
                catch (Exception ex) when (targetBatch.Count < batchSize)
                {
                    _logger.LogWarning($"Failed to migrate {entityName} item: {ex.Message}");
                }
            }

            // Save remaining items
            if (targetBatch.Count > 0)
            {
                await SaveBatchSQLiteToAccessAsync(targetRepo, targetContext, targetBatch, entityName);
                processedCount += targetBatch.Count;
            }

            await ReportProgress(progress, $"Completed migrating {processedCount} {entityName}");
        }

        /// <summary>
        /// Save batch for SQLite to Access migration with retry logic
        /// </summary>
        private async Task SaveBatchSQLiteToAccessAsync<TTarget>(AccessRepository<TTarget> targetRepo,
            IFileBasedTermbaseContextBase targetContext, List<TTarget> batch, string entityName)
            where TTarget : class
        {
            // Makes at most three attempts with a 100 ms pause between them, and the third failure
            // escapes with its original exception. Unlike SaveBatchAsync, this method does not
            // clear the tracker between attempts.
            var retryCount = 0;
            const int maxRetries = 3;

            while (retryCount < maxRetries)
            {
                try
                {
                    await targetRepo.AddRangeAsync(batch);
                    await targetContext.SaveChangesAsync();
                    return; // Success
                }
                catch (Exception ex) when (retryCount < maxRetries - 1)
                {
                    retryCount++;
                    _logger.LogWarning($"Retry {retryCount} for saving {entityName} batch: {ex.Message}");

                    // Wait before retry
                    await Task.Delay(100);
                }
            }

            throw new InvalidOperationException($"Failed to save {entityName} batch after {maxRetries} retries");
        }

        /// <summary>
        /// Map single entity item from SQLite to Access
        /// </summary>
        private TTarget MapSingleItemSQLiteToAccess<TSource, TTarget>(TSource sourceItem)
            where TSource : class
            where TTarget : class
        {
            // Spezifische Mapping-Aufrufe basierend auf konkreten Typen
            return sourceItem switch
            {
                Database.SQLiteDatabase.Models.MtBlob blob when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtBlob)
                    => _mappingService.MapToAccess(blob) as TTarget,

                Database.SQLiteDatabase.Models.MtCatalog catalog when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtCatalog)
                    => _mappingService.MapToAccess(catalog) as TTarget,

                Database.SQLiteDatabase.Models.MtCatalogObject catObj when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtCatalogObject)
                    => _mappingService.MapToAccess(catObj) as TTarget,

                Database.SQLiteDatabase.Models.MtConcept concept when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtConcept)
                    => _mappingService.MapToAccess(concept) as TTarget,

                Database.SQLiteDatabase.Models.MtField field when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtField)
                    => _mappingService.MapToAccess(field) as TTarget,

                Database.SQLiteDatabase.Models.MtFieldsValue fieldsValue when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtFieldsValue)
                    => _mappingService.MapToAccess(fieldsValue) as TTarget,

                Database.SQLiteDatabase.Models.MtIndex index when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtIndex)
                    => _mappingService.MapToAccess(index) as TTarget,

                Database.SQLiteDatabase.Models.MtLock lockItem when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtLock)
                    => _mappingService.MapToAccess(lockItem) as TTarget,

                Database.SQLiteDatabase.Models.MtSearchStat searchStat when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtSearchStat)
                    => _mappingService.MapToAccess(searchStat) as TTarget,

                Database.SQLiteDatabase.Models.MtSystem system when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtSystem)
                    => _mappingService.MapToAccess(system) as TTarget,

                Database.SQLiteDatabase.Models.MtTermbaseProp termbaseProp when typeof(TTarget) == typeof(Database.AccessDatabase.Models.MtTermbaseProp)
                    => _mappingService.MapToAccess(termbaseProp) as TTarget,

                Database.SQLiteDatabase.Models.MtUniqueId uniqueId when typeof(TTarget) == typeof(Database.AccessDatabase.Models.UniqueId)
                    => _mappingService.MapToAccess(uniqueId) as TTarget,

                _ => null
            };
        }
    }
}
