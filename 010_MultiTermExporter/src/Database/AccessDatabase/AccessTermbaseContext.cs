/*
 * Entity Framework Core context that exposes each termbase table as a DbSet of its model type. It
 * is bound to the Jet provider in OnConfiguring, using the connection string held by the base
 * class, so callers only pass that string.
 */
using Microsoft.EntityFrameworkCore;
using MultiTermExporter.Database.AccessDatabase.Models;

namespace MultiTermExporter.Database.AccessDatabase
{
    /// <summary>
    /// The tables of a MultiTerm termbase (.sdltb), read through the Access provider.
    /// </summary>
    public class AccessTermbaseContext : IFileBasedTermbaseContextBase
    {
        /// <summary>
        /// The string is handed to the base and read back as ConnectionString when the provider is
        /// configured.
        /// </summary>
        public AccessTermbaseContext(string connectionString) : base(connectionString)
        {
        }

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
        public DbSet<UniqueId> UniqueIds { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // EF Core calls this when the context is first used. UseJet picks the Jet provider, so
            // no options object is needed at construction.
            optionsBuilder.UseJet(ConnectionString);
        }
    }
}
