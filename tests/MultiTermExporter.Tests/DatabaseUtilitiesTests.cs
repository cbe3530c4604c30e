using System;
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;
using MultiTermExporter.Database;
using MultiTermExporter.Database.Utilities;
using Xunit;

namespace MultiTermExporter.Tests
{
    public class DatabaseUtilitiesTests
    {
        [Fact]
        public void TellsTheTypeFromTheExtensionAndTargetsTheOtherType()
        {
            Assert.Equal(DatabaseType.Access, DatabaseUtilities.DetermineDatabaseType(@"C:\tb\Legal.SDLTB"));
            Assert.Equal(DatabaseType.SQLite, DatabaseUtilities.DetermineDatabaseType("/tb/Legal.ttb"));
            Assert.Equal(DatabaseType.SQLite, DatabaseUtilities.DetermineTargetDatabaseType("Legal.sdltb"));
            Assert.Equal(DatabaseType.Access, DatabaseUtilities.DetermineTargetDatabaseType("Legal.ttb"));
            Assert.Throws<NotSupportedException>(() => DatabaseUtilities.DetermineDatabaseType("Legal.xml"));
        }

        [Fact]
        public void AcceptsOnlyExistingTermbaseFiles()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, "a.ttb"), "");
            File.WriteAllText(Path.Combine(dir, "a.txt"), "");

            Assert.True(DatabaseUtilities.IsValidDatabaseFile(Path.Combine(dir, "a.ttb")));
            Assert.False(DatabaseUtilities.IsValidDatabaseFile(Path.Combine(dir, "a.txt")));
            Assert.False(DatabaseUtilities.IsValidDatabaseFile(Path.Combine(dir, "b.sdltb")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void KeepsThePathWholeInBothConnectionStrings()
        {
            const string path = "/tb/Sales; Marketing=EU.ttb";

            var sqlite = new SqliteConnectionStringBuilder(DatabaseUtilities.CreateConnectionString(path, DatabaseType.SQLite));
            var access = new DbConnectionStringBuilder { ConnectionString = DatabaseUtilities.CreateConnectionString(path, DatabaseType.Access) };

            Assert.Equal((path, false), (sqlite.DataSource, sqlite.Pooling));
            Assert.Equal(path, access["Data Source"]);
        }
    }
}
