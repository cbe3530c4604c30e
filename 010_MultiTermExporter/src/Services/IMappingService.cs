using System.Collections.Generic;
using Access = MultiTermExporter.Database.AccessDatabase;
using MultiTermExporter.Database.AccessDatabase.Models;
using SQLite = MultiTermExporter.Database.SQLiteDatabase;
using MultiTermExporter.Database.SQLiteDatabase.Models;

namespace MultiTermExporter.Services
{
    /// <summary>
    /// Interface for the mapping service
    /// </summary>
    public interface IMappingService
    {
        #region AccessToSQLite Mapping Methods

        /// <summary>
        /// Maps an Access MtBlob model to SQLite MtBlob model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtBlob MapToSQLite(Access.Models.MtBlob accessModel);

        /// <summary>
        /// Maps an Access MtCatalog model to SQLite MtCatalog model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtCatalog MapToSQLite(Access.Models.MtCatalog accessModel);

        /// <summary>
        /// Maps an Access MtCatalogObject model to SQLite MtCatalogObject model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtCatalogObject MapToSQLite(Access.Models.MtCatalogObject accessModel);

        /// <summary>
        /// Maps an Access MtConcept model to SQLite MtConcept model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtConcept MapToSQLite(Access.Models.MtConcept accessModel);

        /// <summary>
        /// Maps an Access MtField model to SQLite MtField model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtField MapToSQLite(Access.Models.MtField accessModel);

        /// <summary>
        /// Maps an Access MtFieldsValue model to SQLite MtFieldsValue model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtFieldsValue MapToSQLite(Access.Models.MtFieldsValue accessModel);

        /// <summary>
        /// Maps an Access MtIndex model to SQLite MtIndex model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtIndex MapToSQLite(Access.Models.MtIndex accessModel);

        /// <summary>
        /// Maps an Access MtLock model to SQLite MtLock model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtLock MapToSQLite(Access.Models.MtLock accessModel);

        /// <summary>
        /// Maps an Access MtSearchStat model to SQLite MtSearchStat model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtSearchStat MapToSQLite(Access.Models.MtSearchStat accessModel);

        /// <summary>
        /// Maps an Access MtSystem model to SQLite MtSystem model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtSystem MapToSQLite(Access.Models.MtSystem accessModel);

        /// <summary>
        /// Maps an Access MtTermbaseProp model to SQLite MtTermbaseProp model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtTermbaseProp MapToSQLite(Access.Models.MtTermbaseProp accessModel);

        /// <summary>
        /// Maps an Access UniqueId model to SQLite MtUniqueId model
        /// </summary>
        /// <param name="accessModel">The Access model</param>
        /// <returns>The SQLite model</returns>
        SQLite.Models.MtUniqueId MapToSQLite(Access.Models.UniqueId accessModel);

        #endregion

        #region SQLiteToAccess Mapping Methods

        /// <summary>
        /// Maps a SQLite MtBlob model to Access MtBlob model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtBlob MapToAccess(SQLite.Models.MtBlob sqliteModel);

        /// <summary>
        /// Maps a SQLite MtCatalog model to Access MtCatalog model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtCatalog MapToAccess(SQLite.Models.MtCatalog sqliteModel);

        /// <summary>
        /// Maps a SQLite MtCatalogObject model to Access MtCatalogObject model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtCatalogObject MapToAccess(SQLite.Models.MtCatalogObject sqliteModel);

        /// <summary>
        /// Maps a SQLite MtConcept model to Access MtConcept model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtConcept MapToAccess(SQLite.Models.MtConcept sqliteModel);

        /// <summary>
        /// Maps a SQLite MtField model to Access MtField model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtField MapToAccess(SQLite.Models.MtField sqliteModel);

        /// <summary>
        /// Maps a SQLite MtFieldsValue model to Access MtFieldsValue model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtFieldsValue MapToAccess(SQLite.Models.MtFieldsValue sqliteModel);

        /// <summary>
        /// Maps a SQLite MtIndex model to Access MtIndex model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtIndex MapToAccess(SQLite.Models.MtIndex sqliteModel);

        /// <summary>
        /// Maps a SQLite MtLock model to Access MtLock model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtLock MapToAccess(SQLite.Models.MtLock sqliteModel);

        /// <summary>
        /// Maps a SQLite MtSearchStat model to Access MtSearchStat model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtSearchStat MapToAccess(SQLite.Models.MtSearchStat sqliteModel);

        /// <summary>
        /// Maps a SQLite MtSystem model to Access MtSystem model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtSystem MapToAccess(SQLite.Models.MtSystem sqliteModel);

        /// <summary>
        /// Maps a SQLite MtTermbaseProp model to Access MtTermbaseProp model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.MtTermbaseProp MapToAccess(SQLite.Models.MtTermbaseProp sqliteModel);

        /// <summary>
        /// Maps a SQLite MtUniqueId model to Access UniqueId model
        /// </summary>
        /// <param name="sqliteModel">The SQLite model</param>
        /// <returns>The Access model</returns>
        Access.Models.UniqueId MapToAccess(SQLite.Models.MtUniqueId sqliteModel);

        #endregion

        #region Collection Mapping Methods

        /// <summary>
        /// Maps a collection of Access MtBlob models to SQLite MtBlob models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtBlob> MapToSQLite(IEnumerable<Access.Models.MtBlob> accessModels);

        /// <summary>
        /// Maps a collection of Access MtCatalog models to SQLite MtCatalog models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtCatalog> MapToSQLite(IEnumerable<Access.Models.MtCatalog> accessModels);

        /// <summary>
        /// Maps a collection of Access MtCatalogObject models to SQLite MtCatalogObject models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtCatalogObject> MapToSQLite(IEnumerable<Access.Models.MtCatalogObject> accessModels);

        /// <summary>
        /// Maps a collection of Access MtConcept models to SQLite MtConcept models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtConcept> MapToSQLite(IEnumerable<Access.Models.MtConcept> accessModels);

        /// <summary>
        /// Maps a collection of Access MtField models to SQLite MtField models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtField> MapToSQLite(IEnumerable<Access.Models.MtField> accessModels);

        /// <summary>
        /// Maps a collection of Access MtFieldsValue models to SQLite MtFieldsValue models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtFieldsValue> MapToSQLite(IEnumerable<Access.Models.MtFieldsValue> accessModels);

        /// <summary>
        /// Maps a collection of Access MtIndex models to SQLite MtIndex models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtIndex> MapToSQLite(IEnumerable<Access.Models.MtIndex> accessModels);

        /// <summary>
        /// Maps a collection of Access MtLock models to SQLite MtLock models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtLock> MapToSQLite(IEnumerable<Access.Models.MtLock> accessModels);

        /// <summary>
        /// Maps a collection of Access MtSearchStat models to SQLite MtSearchStat models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtSearchStat> MapToSQLite(IEnumerable<Access.Models.MtSearchStat> accessModels);

        /// <summary>
        /// Maps a collection of Access MtSystem models to SQLite MtSystem models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtSystem> MapToSQLite(IEnumerable<Access.Models.MtSystem> accessModels);

        /// <summary>
        /// Maps a collection of Access MtTermbaseProp models to SQLite MtTermbaseProp models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtTermbaseProp> MapToSQLite(IEnumerable<Access.Models.MtTermbaseProp> accessModels);

        /// <summary>
        /// Maps a collection of Access UniqueId models to SQLite MtUniqueId models
        /// </summary>
        /// <param name="accessModels">The Access models</param>
        /// <returns>The SQLite models</returns>
        IEnumerable<SQLite.Models.MtUniqueId> MapToSQLite(IEnumerable<Access.Models.UniqueId> accessModels);

        /// <summary>
        /// Maps a collection of SQLite MtBlob models to Access MtBlob models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtBlob> MapToAccess(IEnumerable<SQLite.Models.MtBlob> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtCatalog models to Access MtCatalog models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtCatalog> MapToAccess(IEnumerable<SQLite.Models.MtCatalog> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtCatalogObject models to Access MtCatalogObject models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtCatalogObject> MapToAccess(IEnumerable<SQLite.Models.MtCatalogObject> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtConcept models to Access MtConcept models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtConcept> MapToAccess(IEnumerable<SQLite.Models.MtConcept> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtField models to Access MtField models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtField> MapToAccess(IEnumerable<SQLite.Models.MtField> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtFieldsValue models to Access MtFieldsValue models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtFieldsValue> MapToAccess(IEnumerable<SQLite.Models.MtFieldsValue> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtIndex models to Access MtIndex models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtIndex> MapToAccess(IEnumerable<SQLite.Models.MtIndex> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtLock models to Access MtLock models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtLock> MapToAccess(IEnumerable<SQLite.Models.MtLock> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtSearchStat models to Access MtSearchStat models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtSearchStat> MapToAccess(IEnumerable<SQLite.Models.MtSearchStat> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtSystem models to Access MtSystem models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtSystem> MapToAccess(IEnumerable<SQLite.Models.MtSystem> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtTermbaseProp models to Access MtTermbaseProp models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.MtTermbaseProp> MapToAccess(IEnumerable<SQLite.Models.MtTermbaseProp> sqliteModels);

        /// <summary>
        /// Maps a collection of SQLite MtUniqueId models to Access UniqueId models
        /// </summary>
        /// <param name="sqliteModels">The SQLite models</param>
        /// <returns>The Access models</returns>
        IEnumerable<Access.Models.UniqueId> MapToAccess(IEnumerable<SQLite.Models.MtUniqueId> sqliteModels);

        #endregion

    }
}
