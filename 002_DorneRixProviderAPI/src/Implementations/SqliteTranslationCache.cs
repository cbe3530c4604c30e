/*
 * SQLite cache that stores each AIResponse as JSON under a string key in a single
 * translation_cache table. Every public operation first calls EnsureInitialized, which creates the
 * folder and schema once per instance, and then opens its own short-lived pooled connection.
 * TryGet, Set and Clear catch every exception and log a warning, so a failure looks like a miss or
 * a no-op to the caller. Dispose clears the SQLite connection pools.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Newtonsoft.Json;
using NLog;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// SQLite-backed <see cref="ITranslationCache"/>. Persists the exact outbound <see cref="AIResponse"/>
    /// keyed by a deterministic fingerprint produced upstream. The cache never makes the production path
    /// brittle: any I/O or deserialization failure is logged and treated as a miss.
    /// </summary>
    public sealed class SqliteTranslationCache : ITranslationCache, IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly string _connectionString;
        /// <summary>
        /// This flag is set only after the schema is created, so a failed first attempt is retried
        /// on the next call. It is read once outside the lock and again inside it.
        /// </summary>
        private bool _initialized;
        private readonly object _lock = new object();

        public SqliteTranslationCache(string databaseFilePath)
        {
            if (string.IsNullOrWhiteSpace(databaseFilePath))
                throw new ArgumentException("Database file path is required.", nameof(databaseFilePath));

            DatabaseFilePath = databaseFilePath;
            // Pooling defaults are fine: test runs always point at unique temp paths so cross-test
            // contamination through the pool cannot occur. Real launcher use issues a handful of
            // calls per session, so pool size is irrelevant.
            _connectionString = $"Data Source={databaseFilePath};Version=3;Pooling=True;";
        }

        public string DatabaseFilePath { get; }

        public bool TryGet(string key, out AIResponse? response)
        {
            // The out value is null on every path that returns false. An empty key returns false
            // without opening the database.
            response = null;
            if (string.IsNullOrEmpty(key)) return false;

            try
            {
                EnsureInitialized();

                using var conn = OpenConnection();
                using var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT response_json FROM translation_cache WHERE cache_key = @key LIMIT 1;";
                cmd.Parameters.Add(new SQLiteParameter("@key", key));

                // ExecuteScalar yields null when no row matches, and the "as string" cast turns
                // any non-text value into null, so both count as a miss.
                var raw = cmd.ExecuteScalar() as string;
                if (string.IsNullOrEmpty(raw)) return false;

                response = JsonConvert.DeserializeObject<AIResponse>(raw);
                // A stored row whose JSON deserializes to null is also reported as a miss.
                return response != null;
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "SqliteTranslationCache.TryGet failed for key {key}; treating as miss.", key);
                response = null;
                return false;
            }
        }

        public void Set(string key, AIResponse response)
        {
            // A null response or an empty key is dropped silently, with nothing logged.
            if (string.IsNullOrEmpty(key) || response == null) return;

            try
            {
                EnsureInitialized();

                var json = JsonConvert.SerializeObject(response);

                using var conn = OpenConnection();
                using var cmd = conn.CreateCommand();
                // cache_key is the primary key, so writing an existing key replaces its JSON and
                // resets created_at. The last write wins.
                cmd.CommandText = @"
                        INSERT OR REPLACE INTO translation_cache (cache_key, response_json, created_at)
                        VALUES (@key, @json, @created_at);";
                cmd.Parameters.Add(new SQLiteParameter("@key", key));
                cmd.Parameters.Add(new SQLiteParameter("@json", json));
                // The value is stored as Unix seconds in UTC, which keeps the indexed created_at
                // column an integer.
                cmd.Parameters.Add(new SQLiteParameter("@created_at", DateTimeOffset.UtcNow.ToUnixTimeSeconds()));
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "SqliteTranslationCache.Set failed for key {key}; entry not persisted.", key);
            }
        }

        public void Clear()
        {
            try
            {
                EnsureInitialized();

                using var conn = OpenConnection();
                using var cmd = conn.CreateCommand();
                // This removes rows only. The table and the _initialized flag stay, so the cache
                // is usable again at once.
                cmd.CommandText = "DELETE FROM translation_cache;";
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "SqliteTranslationCache.Clear failed.");
            }
        }

        public void Dispose()
        {
            try
            {
                // ClearAllPools closes pooled connections for every SQLite connection string in
                // the process, not just this cache's. Any error is ignored.
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                // best-effort
            }
        }

        /// <summary>
        /// The caller owns the open connection and must dispose it. Each caller here wraps it in
        /// using.
        /// </summary>
        private SQLiteConnection OpenConnection()
        {
            var conn = new SQLiteConnection(_connectionString);
            conn.Open();
            return conn;
        }

        private void EnsureInitialized()
        {
            if (_initialized) return;

            lock (_lock)
            {
                if (_initialized) return;
                var directory = Path.GetDirectoryName(DatabaseFilePath);
                // GetDirectoryName gives an empty string for a bare file name, so no folder is
                // created and the path resolves against the working directory.
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                using (var conn = OpenConnection())
                using (var cmd = conn.CreateCommand())
                {
                    // IF NOT EXISTS lets several instances, or later runs, initialize the same
                    // file without error.
                    cmd.CommandText = @"
                        CREATE TABLE IF NOT EXISTS translation_cache (
                            cache_key TEXT PRIMARY KEY,
                            response_json TEXT NOT NULL,
                            created_at INTEGER NOT NULL
                        );
                        CREATE INDEX IF NOT EXISTS idx_translation_cache_created_at
                            ON translation_cache (created_at);";
                    cmd.ExecuteNonQuery();
                }

                _initialized = true;
            }
        }
    }
}
