/*
 * Converts termbase table records between the Access models and the SQLite models of the same
 * tables, in both directions, either one record at a time or over a sequence. Most pairs copy
 * their properties straight across. The field-value mapping turns null strings into empty ones on
 * the way to SQLite. The search-statistic and termbase-property mappings write numbers and
 * timestamps as text for SQLite and parse them back for Access. The sequence overloads wrap the
 * single-record ones in a lazy Select, so the methods share no state and can be called in any
 * order.
 */
using AccessDatabase = MultiTermExporter.Database.AccessDatabase;
using SQLiteDatabase = MultiTermExporter.Database.SQLiteDatabase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MultiTermExporter.Services
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of callers. Every method
    /// returns new model objects built from what it reads off its argument.
    /// </summary>
    public class MappingService : IMappingService
    {
        // --- MtBlob Mapping ---
        public SQLiteDatabase.Models.MtBlob MapToSQLite(AccessDatabase.Models.MtBlob accessModel)
        {
            // A null argument throws NullReferenceException on the first property read. None of
            // the single-record overloads checks for null.
            return new SQLiteDatabase.Models.MtBlob
            {
                ObjectId = accessModel.ObjectId,
                ConceptId = accessModel.ConceptId,
                Blob = accessModel.Blob,
                Name = accessModel.Name
            };
        }

        /// <summary>
        /// This is the exact inverse of the method above, so a blob record keeps the same four
        /// values through a round trip in either direction.
        /// </summary>
        public AccessDatabase.Models.MtBlob MapToAccess(SQLiteDatabase.Models.MtBlob sqliteModel)
        {
            return new AccessDatabase.Models.MtBlob
            {
                ObjectId = sqliteModel.ObjectId,
                ConceptId = sqliteModel.ConceptId,
                Blob = sqliteModel.Blob,
                Name = sqliteModel.Name
            };
        }

        // --- MtCatalog Mapping ---
        public SQLiteDatabase.Models.MtCatalog MapToSQLite(AccessDatabase.Models.MtCatalog accessModel)
        {
            // All eight properties go across by name with no conversion. A property added to
            // either model stays at its default until it is also assigned here and in the reverse
            // method below.
            return new SQLiteDatabase.Models.MtCatalog
            {
                ObjectId = accessModel.ObjectId,
                Name = accessModel.Name,
                UserId = accessModel.UserId,
                RoleId = accessModel.RoleId,
                ObjectType = accessModel.ObjectType,
                SystemObject = accessModel.SystemObject,
                Description = accessModel.Description,
                Version = accessModel.Version
            };
        }

        public AccessDatabase.Models.MtCatalog MapToAccess(SQLiteDatabase.Models.MtCatalog sqliteModel)
        {
            // Mirrors the SQLite mapping above property for property, so the two must be changed
            // together.
            return new AccessDatabase.Models.MtCatalog
            {
                ObjectId = sqliteModel.ObjectId,
                Name = sqliteModel.Name,
                UserId = sqliteModel.UserId,
                RoleId = sqliteModel.RoleId,
                ObjectType = sqliteModel.ObjectType,
                SystemObject = sqliteModel.SystemObject,
                Description = sqliteModel.Description,
                Version = sqliteModel.Version
            };
        }

        // --- MtCatalogObject Mapping ---
        public SQLiteDatabase.Models.MtCatalogObject MapToSQLite(AccessDatabase.Models.MtCatalogObject accessModel)
        {
            // Only the id and the description are carried over.
            return new SQLiteDatabase.Models.MtCatalogObject
            {
                ObjectId = accessModel.ObjectId,
                Description = accessModel.Description
            };
        }

        public AccessDatabase.Models.MtCatalogObject MapToAccess(SQLiteDatabase.Models.MtCatalogObject sqliteModel)
        {
            // This is the inverse of the method above, with the same two properties.
            return new AccessDatabase.Models.MtCatalogObject
            {
                ObjectId = sqliteModel.ObjectId,
                Description = sqliteModel.Description
            };
        }

        // --- MtConcept Mapping ---
        public SQLiteDatabase.Models.MtConcept MapToSQLite(AccessDatabase.Models.MtConcept accessModel)
        {
            // The concept id, its text and the Incomplete flag are copied as they are, with no
            // type change between the two models.
            return new SQLiteDatabase.Models.MtConcept
            {
                ConceptId = accessModel.ConceptId,
                Text = accessModel.Text,
                Incomplete = accessModel.Incomplete
            };
        }

        public AccessDatabase.Models.MtConcept MapToAccess(SQLiteDatabase.Models.MtConcept sqliteModel)
        {
            // This is the inverse of the concept mapping above.
            return new AccessDatabase.Models.MtConcept
            {
                ConceptId = sqliteModel.ConceptId,
                Text = sqliteModel.Text,
                Incomplete = sqliteModel.Incomplete
            };
        }

        // --- MtField Mapping ---
        public SQLiteDatabase.Models.MtField MapToSQLite(AccessDatabase.Models.MtField accessModel)
        {
            // The field name and its type go across unchanged.
            return new SQLiteDatabase.Models.MtField
            {
                Name = accessModel.Name,
                Type = accessModel.Type
            };
        }

        public AccessDatabase.Models.MtField MapToAccess(SQLiteDatabase.Models.MtField sqliteModel)
        {
            // This is the inverse of the field mapping above.
            return new AccessDatabase.Models.MtField
            {
                Name = sqliteModel.Name,
                Type = sqliteModel.Type
            };
        }

        // --- MtFieldsValue Mapping ---
        public SQLiteDatabase.Models.MtFieldsValue MapToSQLite(AccessDatabase.Models.MtFieldsValue accessModel)
        {
            // Replace null Index/Path/Value/CompleteValue with empty strings
            return new SQLiteDatabase.Models.MtFieldsValue
            {
                Index = accessModel.Index ?? string.Empty,
                Level = accessModel.Level,
                Path = accessModel.Path ?? string.Empty,
                EntryId = accessModel.EntryId,
                Value = accessModel.Value ?? string.Empty,
                CompleteValue = accessModel.CompleteValue ?? string.Empty
            };
        }

        /// <summary>
        /// Empty strings are not turned back into null. An Access record whose Path was null
        /// therefore comes back from a round trip with Path set to the empty string, and the same
        /// holds for Index, Value and CompleteValue.
        /// </summary>
        public AccessDatabase.Models.MtFieldsValue MapToAccess(SQLiteDatabase.Models.MtFieldsValue sqliteModel)
        {
            return new AccessDatabase.Models.MtFieldsValue
            {
                Index = sqliteModel.Index,
                Level = sqliteModel.Level,
                Path = sqliteModel.Path,
                EntryId = sqliteModel.EntryId,
                Value = sqliteModel.Value,
                CompleteValue = sqliteModel.CompleteValue
            };
        }

        // --- MtIndex Mapping ---
        public SQLiteDatabase.Models.MtIndex MapToSQLite(AccessDatabase.Models.MtIndex accessModel)
        {
            // The index name and locale are copied unchanged in both directions.
            return new SQLiteDatabase.Models.MtIndex
            {
                Name = accessModel.Name,
                Locale = accessModel.Locale
            };
        }

        public AccessDatabase.Models.MtIndex MapToAccess(SQLiteDatabase.Models.MtIndex sqliteModel)
        {
            return new AccessDatabase.Models.MtIndex
            {
                Name = sqliteModel.Name,
                Locale = sqliteModel.Locale
            };
        }

        // --- MtLock Mapping ---
        public SQLiteDatabase.Models.MtLock MapToSQLite(AccessDatabase.Models.MtLock accessModel)
        {
            // The concept id, lock value and session id are copied as they are.
            return new SQLiteDatabase.Models.MtLock
            {
                ConceptId = accessModel.ConceptId,
                Lock = accessModel.Lock,
                SessionId = accessModel.SessionId
            };
        }

        public AccessDatabase.Models.MtLock MapToAccess(SQLiteDatabase.Models.MtLock sqliteModel)
        {
            return new AccessDatabase.Models.MtLock
            {
                ConceptId = sqliteModel.ConceptId,
                Lock = sqliteModel.Lock,
                SessionId = sqliteModel.SessionId
            };
        }

        // --- MtSearchStat Mapping ---
        public SQLiteDatabase.Models.MtSearchStat MapToSQLite(AccessDatabase.Models.MtSearchStat accessModel)
        {
            // SearchType and SearchFlags are written as their decimal text, so 3 is stored as "3".
            // The round-trip "o" format keeps fractional seconds and time-zone information, which
            // lets the reverse method parse ExecutionTime back.
            return new SQLiteDatabase.Models.MtSearchStat
            {
                UserId = accessModel.UserId,
                SearchString = accessModel.SearchString,
                SearchType = accessModel.SearchType.ToString(), // Store as string
                SearchFlags = accessModel.SearchFlags.ToString(),
                IndexName = accessModel.IndexName,
                FilterName = accessModel.FilterName,
                ExecutionTime = accessModel.ExecutionTime.ToString("o") // Store as ISO 8601 string
            };
        }

        public AccessDatabase.Models.MtSearchStat MapToAccess(SQLiteDatabase.Models.MtSearchStat sqliteModel)
        {
            // This parses what MapToSQLite wrote, so "3" becomes 3 again. Convert.ToInt32 throws
            // FormatException for text that is not an integer and OverflowException past the Int32
            // range. Because ToString is called first, a null SearchType or SearchFlags throws
            // NullReferenceException instead of giving 0. Convert.ToDateTime parses with the
            // current culture and returns DateTime.MinValue for a null string.
            return new AccessDatabase.Models.MtSearchStat
            {
                UserId = sqliteModel.UserId,
                SearchString = sqliteModel.SearchString,
                SearchType = Convert.ToInt32(sqliteModel.SearchType.ToString()),
                SearchFlags = Convert.ToInt32(sqliteModel.SearchFlags.ToString()),
                IndexName = sqliteModel.IndexName,
                FilterName = sqliteModel.FilterName,
                ExecutionTime = Convert.ToDateTime(sqliteModel.ExecutionTime)
            };
        }

        // --- MtSystem Mapping ---
        public SQLiteDatabase.Models.MtSystem MapToSQLite(AccessDatabase.Models.MtSystem accessModel)
        {
            // The system setting's name and value pass through unchanged.
            return new SQLiteDatabase.Models.MtSystem
            {
                Name = accessModel.Name,
                Value = accessModel.Value
            };
        }

        public AccessDatabase.Models.MtSystem MapToAccess(SQLiteDatabase.Models.MtSystem sqliteModel)
        {
            // This is the inverse of the system mapping above.
            return new AccessDatabase.Models.MtSystem
            {
                Name = sqliteModel.Name,
                Value = sqliteModel.Value
            };
        }

        // --- MtTermbaseProp Mapping ---
        public SQLiteDatabase.Models.MtTermbaseProp MapToSQLite(AccessDatabase.Models.MtTermbaseProp accessModel)
        {
            // Value is stored as its text, so 12 is written as "12".
            return new SQLiteDatabase.Models.MtTermbaseProp
            {
                PropId = accessModel.PropId,
                Value = accessModel.Value.ToString()
            };
        }

        public AccessDatabase.Models.MtTermbaseProp MapToAccess(SQLiteDatabase.Models.MtTermbaseProp sqliteModel)
        {
            // Convert.ToInt32 turns "12" back into 12. It returns 0 for a null Value and throws
            // FormatException when the stored text is not an integer.
            return new AccessDatabase.Models.MtTermbaseProp
            {
                PropId = sqliteModel.PropId,
                Value = Convert.ToInt32(sqliteModel.Value)
            };
        }

        // --- UniqueId Mapping ---
        public SQLiteDatabase.Models.MtUniqueId MapToSQLite(AccessDatabase.Models.UniqueId accessModel)
        {
            // The Access type UniqueId pairs with the SQLite type MtUniqueId. TheName and TheId
            // are copied unchanged.
            return new SQLiteDatabase.Models.MtUniqueId
            {
                TheName = accessModel.TheName,
                TheId = accessModel.TheId
            };
        }

        public AccessDatabase.Models.UniqueId MapToAccess(SQLiteDatabase.Models.MtUniqueId sqliteModel)
        {
            // This is the inverse of the method above, turning MtUniqueId back into UniqueId.
            return new AccessDatabase.Models.UniqueId
            {
                TheName = sqliteModel.TheName,
                TheId = sqliteModel.TheId
            };
        }

        // --- Collection Mapping ---
        public IEnumerable<SQLiteDatabase.Models.MtBlob> MapToSQLite(IEnumerable<AccessDatabase.Models.MtBlob> accessModels)
        {
            // Select is lazy, so nothing is mapped until the result is enumerated, and each
            // enumeration builds a fresh set of objects. A null element throws only when it is
            // reached, while a null sequence makes Select throw ArgumentNullException at once. The
            // method group binds to the single-record overload for this element type.
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtCatalog> MapToSQLite(IEnumerable<AccessDatabase.Models.MtCatalog> accessModels)
        {
            // This works the same way as the blob overload above, over catalog records.
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtCatalogObject> MapToSQLite(IEnumerable<AccessDatabase.Models.MtCatalogObject> accessModels)
        {
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtConcept> MapToSQLite(IEnumerable<AccessDatabase.Models.MtConcept> accessModels)
        {
            // Each concept is mapped only when the caller's enumeration reaches it.
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtField> MapToSQLite(IEnumerable<AccessDatabase.Models.MtField> accessModels)
        {
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtFieldsValue> MapToSQLite(IEnumerable<AccessDatabase.Models.MtFieldsValue> accessModels)
        {
            // Each element gets the null-to-empty string replacement of the single-record mapping,
            // applied at enumeration time.
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtIndex> MapToSQLite(IEnumerable<AccessDatabase.Models.MtIndex> accessModels)
        {
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtLock> MapToSQLite(IEnumerable<AccessDatabase.Models.MtLock> accessModels)
        {
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtSearchStat> MapToSQLite(IEnumerable<AccessDatabase.Models.MtSearchStat> accessModels)
        {
            // Errors from the single-record mapping, such as an ExecutionTime that cannot be
            // formatted, surface during enumeration and not when this method returns.
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtSystem> MapToSQLite(IEnumerable<AccessDatabase.Models.MtSystem> accessModels)
        {
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtTermbaseProp> MapToSQLite(IEnumerable<AccessDatabase.Models.MtTermbaseProp> accessModels)
        {
            // Each Value becomes text as the result is read.
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<SQLiteDatabase.Models.MtUniqueId> MapToSQLite(IEnumerable<AccessDatabase.Models.UniqueId> accessModels)
        {
            // This yields MtUniqueId objects from UniqueId records, one per element, in source
            // order.
            return accessModels.Select(MapToSQLite);
        }

        public IEnumerable<AccessDatabase.Models.MtBlob> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtBlob> sqliteModels)
        {
            // The Access-direction sequence overloads follow the same lazy pattern as the SQLite
            // ones above. A caller that enumerates a result twice gets two separate sets of
            // objects.
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtCatalog> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtCatalog> sqliteModels)
        {
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtCatalogObject> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtCatalogObject> sqliteModels)
        {
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtConcept> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtConcept> sqliteModels)
        {
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtField> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtField> sqliteModels)
        {
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtFieldsValue> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtFieldsValue> sqliteModels)
        {
            // Empty strings written by the SQLite direction stay empty in every element produced
            // here.
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtIndex> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtIndex> sqliteModels)
        {
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtLock> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtLock> sqliteModels)
        {
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtSearchStat> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtSearchStat> sqliteModels)
        {
            // FormatException or OverflowException from parsing SearchType or SearchFlags is
            // raised when the bad element is enumerated. Elements before it will already have been
            // yielded.
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtSystem> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtSystem> sqliteModels)
        {
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.MtTermbaseProp> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtTermbaseProp> sqliteModels)
        {
            // A non-numeric Value stops enumeration at that element with FormatException.
            return sqliteModels.Select(MapToAccess);
        }

        public IEnumerable<AccessDatabase.Models.UniqueId> MapToAccess(IEnumerable<SQLiteDatabase.Models.MtUniqueId> sqliteModels)
        {
            // This is the UniqueId sequence conversion, the last of the twelve table pairs,
            // mapping MtUniqueId back to UniqueId in source order.
            return sqliteModels.Select(MapToAccess);
        }
    }
}
