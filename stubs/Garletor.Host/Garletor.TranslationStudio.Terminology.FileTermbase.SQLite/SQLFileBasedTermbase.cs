// Stand-in for the studio's file termbase engine over SQLite, with the .ttb tables that part 010 creates (mtConcepts,
// mtTerms, mtIndexes, mtFields, mtFieldsValues, mtCatalog, mtCatalogObjects, ... and the terms_fts full-text index).
// The termbase definition is a catalog object (ObjectType.TermbaseDefinition); a termbase without one (as 010
// migrates it) is described by its indexes and fields and named after its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Microsoft.Data.Sqlite;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite
{
    public class SQLFileBasedTermbase : ISQLFileBasedTermbase, IDisposable
    {
        private const string Schema = @"
CREATE TABLE mtBlobs (ObjectId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, ConceptId INTEGER NOT NULL, Blob BLOB NULL, Name TEXT NULL);
CREATE TABLE mtCatalog (ObjectId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, Name TEXT NULL, UserId INTEGER NOT NULL, RoleId INTEGER NOT NULL, ObjectType INTEGER NOT NULL, SystemObject INTEGER NOT NULL, Description TEXT NULL, Version INTEGER NOT NULL);
CREATE TABLE mtCatalogObjects (ObjectId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, Description TEXT NULL);
CREATE TABLE mtConcepts (ConceptId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, Text TEXT NULL, Incomplete INTEGER NOT NULL);
CREATE TABLE mtFields (Id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, Name TEXT NULL, Type TEXT NULL);
CREATE TABLE mtFieldsValues (Id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [Index] TEXT NULL, Level INTEGER NOT NULL, Path TEXT NULL, EntryId INTEGER NOT NULL, Value TEXT NULL, CompleteValue TEXT NULL);
CREATE TABLE mtIndexes (Id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, Name TEXT NULL, Locale TEXT NULL);
CREATE TABLE mtLocks (ConceptId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, Lock INTEGER NOT NULL, SessionId TEXT NULL);
CREATE TABLE mtSearchStats (Id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, UserId INTEGER NOT NULL, SearchString TEXT NULL, SearchType TEXT NULL, SearchFlags TEXT NULL, IndexName TEXT NULL, FilterName TEXT NULL, ExecutionTime TEXT NULL);
CREATE TABLE mtSystem (Name TEXT NOT NULL PRIMARY KEY, Value TEXT NULL);
CREATE TABLE mtTermbaseProps (PropId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, Value TEXT NULL);
CREATE TABLE mtUniqueIds (TheName TEXT NOT NULL PRIMARY KEY, TheId INTEGER NOT NULL);
CREATE TABLE mtTerms (TermId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, ConceptId INTEGER NOT NULL, TermText TEXT NULL, IndexId INTEGER NOT NULL);
CREATE INDEX idx_fields_values_combo ON mtFieldsValues ([index], [level], [path]);
CREATE INDEX idx_fields_values_entryid ON mtFieldsValues ([entryid]);
CREATE INDEX idx_terms_termtext ON mtTerms(TermText);
CREATE INDEX idx_terms_conceptid ON mtTerms(ConceptId);
CREATE VIRTUAL TABLE terms_fts USING fts5(TermText, content='mtTerms', content_rowid='TermId', tokenize='unicode61 remove_diacritics 0', prefix = '2, 3');
CREATE TRIGGER terms_fts_insert AFTER INSERT ON mtTerms BEGIN
    INSERT INTO terms_fts(rowid, TermText) VALUES (new.TermId, new.TermText);
END;
CREATE TRIGGER terms_fts_update AFTER UPDATE ON mtTerms BEGIN
    INSERT INTO terms_fts(terms_fts, rowid, TermText) VALUES('delete', old.TermId, old.TermText);
    INSERT INTO terms_fts(rowid, TermText) VALUES(new.TermId, new.TermText);
END;
CREATE TRIGGER terms_fts_delete AFTER DELETE ON mtTerms BEGIN
    INSERT INTO terms_fts(terms_fts, rowid, TermText) VALUES('delete', old.TermId, old.TermText);
END;";

        private SqliteConnection _connection;
        private SqliteTransaction _transaction;

        public string FilePath { get; private set; }

        public string TbName => Definition.Name;

        public string TbDefinition =>
            Scalar("SELECT o.Description FROM mtCatalog c JOIN mtCatalogObjects o ON o.ObjectId = c.ObjectId WHERE c.ObjectType = @p0 ORDER BY c.ObjectId LIMIT 1",
                (int)ObjectType.TermbaseDefinition) as string
            ?? TermbaseDefinitionHelper.ConvertTermbaseDefinitionObjectToXML(DefinitionFromTables());

        internal List<TermbaseLanguage> Languages => Definition.Languages;

        private TermbaseDefinitionObject Definition
        {
            get
            {
                var document = new XmlDocument();
                document.LoadXml(TbDefinition);
                return TermbaseDefinitionHelper.ConvertXMLToTermbaseDefinitionObject(document).Object;
            }
        }

        public bool Create(TermbaseDefinitionEditor definitionEditor)
        {
            var path = definitionEditor.FilePath;
            if (File.Exists(path))
            {
                return false;
            }
            Close();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            _connection = Connect(path, SqliteOpenMode.ReadWriteCreate);
            FilePath = path;
            var definition = definitionEditor.Definition;
            InTransaction(() =>
            {
                Execute(Schema);
                foreach (var language in definition.Languages)
                {
                    Execute("INSERT INTO mtIndexes (Name, Locale) VALUES (@p0, @p1)", language.Name, language.Locale);
                }
                foreach (var field in definition.TerminologyFields)
                {
                    Execute("INSERT INTO mtFields (Name, Type) VALUES (@p0, @p1)", field.Name, field.Type.ToString());
                }
                SaveDefinition(definition);
            });
            return true;
        }

        public bool Open(string filePath)
        {
            Close();
            if (!File.Exists(filePath))
            {
                return false;
            }
            var connection = Connect(filePath, SqliteOpenMode.ReadWrite);
            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = 'mtConcepts'";
                    if ((long)command.ExecuteScalar() == 0)
                    {
                        connection.Dispose();
                        return false;
                    }
                }
            }
            catch (SqliteException)
            {
                connection.Dispose();
                return false;
            }
            _connection = connection;
            FilePath = filePath;
            return true;
        }

        public void Close()
        {
            _connection?.Dispose();
            _connection = null;
        }

        public void Dispose() => Close();

        public int GetEntriesCount() => Convert.ToInt32(Scalar("SELECT count(*) FROM mtConcepts"));

        public int GetTermsCount() => Convert.ToInt32(Scalar("SELECT count(*) FROM mtTerms"));

        public string GetConceptIDsXml(int start, int count) =>
            new System.Xml.Linq.XElement("entries", Query("SELECT ConceptId FROM mtConcepts ORDER BY ConceptId LIMIT @p0 OFFSET @p1", count, start)
                .Select(row => new System.Xml.Linq.XElement("entry", new System.Xml.Linq.XAttribute("id", row[0])))).ToString();

        public string GetTermbaseDescription() => Definition.Description ?? string.Empty;

        public string GetTermbaseCopyright() => Definition.Copyright ?? string.Empty;

        public void UpdateTermbaseMetadata(string name, string description, string copyright)
        {
            var definition = Definition;
            definition.Name = name;
            definition.Description = description;
            definition.Copyright = copyright;
            SaveDefinition(definition);
        }

        public List<MtCatalog> GetLayouts() => GetCatalogs(ObjectType.Layout);

        public List<MtCatalog> GetFilters() => GetCatalogs(ObjectType.Filter);

        public List<MtCatalog> GetInputModels() => GetCatalogs(ObjectType.InputModel);

        public List<MtCatalog> GetImportDefinitions() => GetCatalogs(ObjectType.ImportDefinition);

        public List<MtCatalog> GetExportDefinitions() => GetCatalogs(ObjectType.ExportDefinition);

        public void RemoveCatalog(int objectId)
        {
            Execute("DELETE FROM mtCatalogObjects WHERE ObjectId = @p0", objectId);
            Execute("DELETE FROM mtCatalog WHERE ObjectId = @p0", objectId);
        }

        public Task SaveNewLanguagesAsync(List<TermbaseLanguage> languages)
        {
            var definition = Definition;
            InTransaction(() =>
            {
                foreach (var language in languages.Where(l => !definition.Languages.Any(d => string.Equals(d.Name, l.Name, StringComparison.OrdinalIgnoreCase))))
                {
                    Execute("INSERT INTO mtIndexes (Name, Locale) VALUES (@p0, @p1)", language.Name, language.Locale);
                    definition.Languages.Add(language);
                }
                SaveDefinition(definition);
            });
            return Task.FromResult(0);
        }

        public Task SaveNewFieldsAsync(List<DescriptiveField> fields)
        {
            var definition = Definition;
            InTransaction(() =>
            {
                foreach (var field in fields.Where(f => !definition.TerminologyFields.Any(d => string.Equals(d.Name, f.Name, StringComparison.OrdinalIgnoreCase))))
                {
                    Execute("INSERT INTO mtFields (Name, Type) VALUES (@p0, @p1)", field.Name, field.Type.ToString());
                    definition.TerminologyFields.Add(field);
                }
                SaveDefinition(definition);
            });
            return Task.FromResult(0);
        }

        public Task SaveEntryStructureAsync(Node entryStructure)
        {
            var definition = Definition;
            definition.EntryStructure = entryStructure;
            SaveDefinition(definition);
            return Task.FromResult(0);
        }

        internal int AddCatalog(string name, ObjectType objectType, string content)
        {
            var id = 0;
            InTransaction(() =>
            {
                Execute("INSERT INTO mtCatalog (Name, UserId, RoleId, ObjectType, SystemObject, Description, Version) VALUES (@p0, 0, 0, @p1, 0, '', 1)", name, (int)objectType);
                id = Convert.ToInt32(Scalar("SELECT last_insert_rowid()"));
                Execute("INSERT INTO mtCatalogObjects (ObjectId, Description) VALUES (@p0, @p1)", id, content);
            });
            return id;
        }

        internal string GetCatalogContent(int objectId) => Scalar("SELECT Description FROM mtCatalogObjects WHERE ObjectId = @p0", objectId) as string;

        /// <summary>Runs the work in one transaction (or in the one already open).</summary>
        internal void InTransaction(Action work)
        {
            if (_transaction != null)
            {
                work();
                return;
            }
            using (_transaction = Connection.BeginTransaction())
            {
                try
                {
                    work();
                    _transaction.Commit();
                }
                finally
                {
                    _transaction = null;
                }
            }
        }

        internal int Execute(string sql, params object[] values)
        {
            using (var command = Command(sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        internal object Scalar(string sql, params object[] values)
        {
            using (var command = Command(sql, values))
            {
                var value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        internal List<object[]> Query(string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (var command = Command(sql, values))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row.Select(v => v is DBNull ? null : v).ToArray());
                }
            }
            return rows;
        }

        private SqliteConnection Connection => _connection ?? throw new InvalidOperationException("The termbase is not open.");

        private SqliteCommand Command(string sql, object[] values)
        {
            var command = Connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = _transaction;
            for (var i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        private static SqliteConnection Connect(string path, SqliteOpenMode mode)
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = mode, Pooling = false }.ToString());
            connection.Open();
            return connection;
        }

        private List<MtCatalog> GetCatalogs(ObjectType objectType) =>
            Query("SELECT ObjectId, Name, UserId, RoleId, ObjectType, SystemObject, Description, Version FROM mtCatalog WHERE ObjectType = @p0 ORDER BY Name", (int)objectType)
                .Select(row => new MtCatalog
                {
                    ObjectId = Convert.ToInt32(row[0]),
                    Name = row[1] as string,
                    UserId = Convert.ToInt32(row[2]),
                    RoleId = Convert.ToInt32(row[3]),
                    ObjectType = Convert.ToInt32(row[4]),
                    SystemObject = Convert.ToInt64(row[5]) != 0,
                    Description = row[6] as string,
                    Version = Convert.ToInt32(row[7])
                }).ToList();

        private TermbaseDefinitionObject DefinitionFromTables() => new TermbaseDefinitionObject
        {
            Name = Path.GetFileNameWithoutExtension(FilePath),
            Languages = Query("SELECT Name, Locale FROM mtIndexes ORDER BY Id").Select(row => new TermbaseLanguage { Name = row[0] as string, Locale = row[1] as string }).ToList(),
            TerminologyFields = Query("SELECT Name, Type FROM mtFields ORDER BY Id").Select(row => new DescriptiveField
            {
                Name = row[0] as string,
                Type = Enum.TryParse(row[1] as string, true, out FieldType type) ? type : FieldType.Text
            }).ToList()
        };

        private void SaveDefinition(TermbaseDefinitionObject definition)
        {
            var xml = TermbaseDefinitionHelper.ConvertTermbaseDefinitionObjectToXML(definition);
            var id = Scalar("SELECT ObjectId FROM mtCatalog WHERE ObjectType = @p0 ORDER BY ObjectId LIMIT 1", (int)ObjectType.TermbaseDefinition);
            if (id == null)
            {
                Execute("INSERT INTO mtCatalog (Name, UserId, RoleId, ObjectType, SystemObject, Description, Version) VALUES (@p0, 0, 0, @p1, 1, @p2, 1)",
                    definition.Name, (int)ObjectType.TermbaseDefinition, definition.Description);
                Execute("INSERT INTO mtCatalogObjects (ObjectId, Description) VALUES (last_insert_rowid(), @p0)", xml);
            }
            else
            {
                Execute("UPDATE mtCatalog SET Name = @p0, Description = @p1 WHERE ObjectId = @p2", definition.Name, definition.Description, id);
                Execute("UPDATE mtCatalogObjects SET Description = @p0 WHERE ObjectId = @p1", xml, id);
            }
        }
    }
}
