using Microsoft.EntityFrameworkCore;

namespace MultiTermExporter.Database
{
    /// <summary>
    /// Base of the Access and SQLite termbase contexts: a DbContext over one termbase file, given by
    /// its connection string.
    /// </summary>
    public abstract class IFileBasedTermbaseContextBase : DbContext
    {
        protected IFileBasedTermbaseContextBase(string connectionString)
        {
            ConnectionString = connectionString;
        }

        protected string ConnectionString { get; }
    }
}
