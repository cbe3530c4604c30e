/*
 * EF Core context over one .ttb file: the base class keeps the connection string, OnConfiguring
 * hands it to the SQLite provider, and each DbSet maps its model to the table named by that
 * model's [Table] attribute.
 */
using Microsoft.EntityFrameworkCore;
using MultiTermExporter.Database.SQLiteDatabase.Models;

namespace MultiTermExporter.Database.SQLiteDatabase
{
    /// <summary>
    /// The tables of a .ttb termbase: those of the MultiTerm termbase plus mtTerms, the terms taken
    /// out of the concept entries.
    /// </summary>
    public class SQLiteTermbaseContext : IFileBasedTermbaseContextBase
    {
        public SQLiteTermbaseContext(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// EnsureCreatedAsync in DatabaseCreationService builds the new file's tables from these
        /// sets.
        /// </summary>
        public DbSet<MtBlob> Blobs { get; set; }
        public DbSet<MtCatalog> Catalogs { get; set; }
        public DbSet<MtCatalogObject> CatalogObjects { get; set; }
        public DbSet<MtConcept> Concepts { get; set; }
        public DbSet<MtField> Fields { get; set; }
        public DbSet<MtFieldsValue> FieldsValues { get; set; }
        public DbSet<MtIndex> Indexes { get; set; }
        public DbSet<MtLock> Locks { get; set; }
        public DbSet<MtSearchStat> SearchStats { get; set; }
        public DbSet<MtSystem> Systems { get; set; }
        public DbSet<MtTermbaseProp> TermbaseProps { get; set; }
        public DbSet<MtUniqueId> UniqueIds { get; set; }
        public DbSet<MtTerm> Terms { get; set; }

        /// <summary>
        /// EF Core calls this on first use of the context, after the base constructor has stored
        /// ConnectionString.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(ConnectionString);
        }
    }
}
