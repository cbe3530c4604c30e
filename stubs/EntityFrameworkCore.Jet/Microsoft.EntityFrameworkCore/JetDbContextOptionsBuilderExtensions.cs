// Stands in for the EF Core provider for Access (Jet/ACE over OLE DB), which no registry here serves
// and which runs on Windows only: UseJet opens the file that the connection string's Data Source
// names as a SQLite file holding the same tables, so a context of the Access model reads and writes it.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Microsoft.EntityFrameworkCore
{
    public static class JetDbContextOptionsBuilderExtensions
    {
        public static DbContextOptionsBuilder UseJet(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        {
            var access = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var file = new SqliteConnectionStringBuilder { DataSource = (string)access["Data Source"], Pooling = false };
            return optionsBuilder.UseSqlite(file.ConnectionString);
        }
    }
}
