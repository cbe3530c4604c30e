using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MultiTermExporter.Database;
using MultiTermExporter.Database.AccessDatabase.Models;
using MultiTermExporter.Database.Factories;
using MultiTermExporter.Database.Utilities;
using MultiTermExporter.Services;
using Xunit;

namespace MultiTermExporter.Tests
{
    public class MigrationServiceTests : IDisposable
    {
        private readonly string _work = Path.Combine(Path.GetTempPath(), "mtExporterTests_" + Guid.NewGuid().ToString("N"));

        public MigrationServiceTests()
        {
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            Directory.Delete(_work, true);
        }

        private static MigrationService CreateService(IDatabaseCreationService creation = null, ILogger<MigrationService> logger = null)
        {
            return new MigrationService(creation ?? new DatabaseCreationService(NullLogger<DatabaseCreationService>.Instance),
                new MappingService(), logger ?? NullLogger<MigrationService>.Instance, NullLogger<FieldsManagerSQL>.Instance);
        }

        /// <summary>
        /// A MultiTerm termbase with two indexes and two concepts. The German group names its language
        /// "DE-DE", which matches no locale, so its term is found through the index name. Extra rows are
        /// added as given.
        /// </summary>
        private string CreateAccessTermbase(params object[] extraRows)
        {
            var path = Path.Combine(_work, "Glossary.sdltb");
            using var context = ContextFactory.CreateContext(DatabaseType.Access, DatabaseUtilities.CreateConnectionString(path, DatabaseType.Access));
            context.Database.EnsureCreated();
            context.AddRange(
                new MtSystem { Name = "Version", Value = "4" },
                new MtTermbaseProp { PropId = 1, Value = 7 },
                new MtIndex { Name = "English", Locale = "EN" },
                new MtIndex { Name = "German", Locale = "DE" },
                new MtField { Name = "Definition", Type = "Text" },
                new MtConcept { ConceptId = 1, Text =
                    "<cG><c>1</c><dG><d type=\"Definition\">A small house</d></dG>" +
                    "<lG><l lang=\"EN\" type=\"English\"/><tG><t>hut</t><dG><d type=\"Note\">informal<d type=\"Source\">dict</d></d></dG></tG></lG>" +
                    "<lG><l lang=\"DE-DE\" type=\"German\"/><tG><t> Hütte </t></tG></lG></cG>" },
                new MtConcept { ConceptId = 2, Text = "<cG><c>2</c><lG><l lang=\"EN\" type=\"English\"/><tG><t>cabin</t></tG></lG></cG>" });
            context.AddRange(extraRows);
            context.SaveChanges();
            return path;
        }

        private static List<string> Query(SqliteConnection connection, string sql)
        {
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            using var reader = command.ExecuteReader();
            var rows = new List<string>();
            while (reader.Read())
                rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
            return rows;
        }

        [Fact]
        public async Task MigratesAnAccessTermbaseToASearchableTtb()
        {
            var source = CreateAccessTermbase();
            var target = Path.Combine(_work, "out", "Glossary.ttb");

            Assert.True(await CreateService().MigrateTermbaseAsync(source, target));

            using var connection = new SqliteConnection($"Data Source={target}");
            connection.Open();
            Assert.Equal(new[] { "Version|4" }, Query(connection, "SELECT Name, Value FROM mtSystem"));
            Assert.Equal(new[] { "1|7" }, Query(connection, "SELECT PropId, Value FROM mtTermbaseProps"));
            Assert.Equal(new[] { "1|hut|English", "1|Hütte|German", "2|cabin|English" }, Query(connection,
                "SELECT t.ConceptId, t.TermText, i.Name FROM mtTerms t JOIN mtIndexes i ON i.Id = t.IndexId ORDER BY t.TermId"));
            Assert.Equal(new[] { "1|0||Definition|A small house", "1|2|English|Note|informal", "1|2|English|Note/Source|dict" },
                Query(connection, "SELECT entryid, level, [index], path, completevalue FROM mtFieldsValues ORDER BY Id"));
            Assert.Equal(new[] { "cabin" }, Query(connection, "SELECT TermText FROM mtTerms WHERE TermId IN (SELECT rowid FROM terms_fts WHERE terms_fts MATCH 'cab*')"));
        }

        [Fact]
        public async Task KeepsTheFullTextIndexInStepWithTermUpdatesAndDeletes()
        {
            var target = Path.Combine(_work, "Glossary.ttb");
            Assert.True(await CreateService().MigrateTermbaseAsync(CreateAccessTermbase(), target));

            using var connection = new SqliteConnection($"Data Source={target}");
            connection.Open();
            Query(connection, "UPDATE mtTerms SET TermText = 'shed' WHERE TermText = 'hut'");
            Query(connection, "DELETE FROM mtTerms WHERE TermText = 'cabin'");

            Assert.Empty(Query(connection, "SELECT rowid FROM terms_fts WHERE terms_fts MATCH 'hut OR cabin'"));
            Assert.Equal(new[] { "shed" }, Query(connection, "SELECT TermText FROM mtTerms WHERE TermId IN (SELECT rowid FROM terms_fts WHERE terms_fts MATCH 'shed')"));
        }

        [Fact]
        public async Task RefusesATtbSourceAndCreatesNoTarget()
        {
            var source = Path.Combine(_work, "Glossary.ttb");
            var target = Path.Combine(_work, "Glossary.sdltb");
            File.WriteAllBytes(source, Array.Empty<byte>());
            var messages = new List<string>();

            Assert.False(await CreateService().MigrateTermbaseAsync(source, target, new SynchronousProgress(messages.Add)));

            Assert.Contains("Migrating from SQLite to Access is not supported!", messages);
            Assert.False(File.Exists(target));
        }

        [Fact]
        public async Task KeepsMigratingTermsAfterOneConceptsTermsAreRejected()
        {
            static MtConcept Concept(int id, string fields, string term) => new MtConcept { ConceptId = id, Text =
                $"<cG><c>{id}</c>{fields}<lG><l lang=\"EN\" type=\"English\"/><tG><t>{term}</t></tG></lG></cG>" };
            // The target takes each term text once, so concepts 3 and 5, which repeat earlier terms, cannot be
            // saved. Concept 5 has an entry field, whose save takes its terms along.
            var source = CreateAccessTermbase(Concept(3, "", "cabin"), Concept(4, "", "shed"),
                Concept(5, "<dG><d type=\"Note\">again</d></dG>", "hut"), Concept(6, "", "barn"));
            var target = Path.Combine(_work, "Glossary.ttb");
            var creation = new ConstrainedTargetCreation("CREATE UNIQUE INDEX ux_terms_text ON mtTerms(TermText)");

            Assert.True(await CreateService(creation).MigrateTermbaseAsync(source, target));

            using var connection = new SqliteConnection($"Data Source={target}");
            connection.Open();
            Assert.Equal(new[] { "1|hut", "1|Hütte", "2|cabin", "4|shed", "6|barn" }, Query(connection, "SELECT ConceptId, TermText FROM mtTerms ORDER BY TermId"));
        }

        [Fact]
        public async Task FailsTheMigrationAtATableBatchTheTargetRejects()
        {
            // The first 50,000 locks fill one table batch. Two of them share a session, which the target allows once.
            var source = CreateAccessTermbase(Enumerable.Range(1, 50001).Select(i => new MtLock { ConceptId = i, SessionId = "s" + (i == 2 ? 1 : i) }).ToArray());
            var creation = new ConstrainedTargetCreation("CREATE UNIQUE INDEX ux_locks_session ON mtLocks(SessionId)");
            var log = new WarningLog();

            Assert.False(await CreateService(creation, log).MigrateTermbaseAsync(source, Path.Combine(_work, "Glossary.ttb")));

            // The batch is tried three times, and not again for the row after it or at the table's end.
            Assert.Equal(new[] { "Retry 1", "Retry 2" }, log.Warnings.Select(w => w.Substring(0, 7)));
        }

        /// <summary>
        /// Creates the target as the real service does, then runs one more statement on it.
        /// </summary>
        private class ConstrainedTargetCreation : IDatabaseCreationService
        {
            private readonly string _sql;
            public ConstrainedTargetCreation(string sql) => _sql = sql;

            public async Task<IFileBasedTermbaseContextBase> CreateDatabaseAsync(string filePath, DatabaseType databaseType)
            {
                var context = await new DatabaseCreationService(NullLogger<DatabaseCreationService>.Instance).CreateDatabaseAsync(filePath, databaseType);
                await context.Database.ExecuteSqlRawAsync(_sql);
                return context;
            }
        }

        private class WarningLog : ILogger<MigrationService>
        {
            public readonly List<string> Warnings = new List<string>();
            public IDisposable BeginScope<TState>(TState state) => null;
            public bool IsEnabled(LogLevel logLevel) => true;

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                if (logLevel == LogLevel.Warning)
                    Warnings.Add(formatter(state, exception));
            }
        }

        private class SynchronousProgress : IProgress<string>
        {
            private readonly Action<string> _report;
            public SynchronousProgress(Action<string> report) => _report = report;
            public void Report(string value) => _report(value);
        }
    }
}
