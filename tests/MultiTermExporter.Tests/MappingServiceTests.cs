using System;
using MultiTermExporter.Services;
using Xunit;
using Access = MultiTermExporter.Database.AccessDatabase.Models;
using SQLite = MultiTermExporter.Database.SQLiteDatabase.Models;

namespace MultiTermExporter.Tests
{
    public class MappingServiceTests
    {
        private readonly MappingService _mapping = new MappingService();

        [Fact]
        public void StoresNumbersAndDatesAsTextInTheTtbAndReadsThemBack()
        {
            var executed = new DateTime(2024, 5, 17, 13, 45, 30, 250);
            var stat = _mapping.MapToSQLite(new Access.MtSearchStat { SearchType = 3, SearchFlags = 12, ExecutionTime = executed });
            var prop = _mapping.MapToSQLite(new Access.MtTermbaseProp { PropId = 2, Value = 1031 });

            Assert.Equal(("3", "12"), (stat.SearchType, stat.SearchFlags));
            Assert.Equal("1031", prop.Value);
            var back = _mapping.MapToAccess(stat);
            Assert.Equal((3, 12, executed), (back.SearchType, back.SearchFlags, back.ExecutionTime));
            Assert.Equal(1031, _mapping.MapToAccess(prop).Value);
            Assert.Throws<FormatException>(() => _mapping.MapToAccess(new SQLite.MtTermbaseProp { Value = "12a" }));
        }

        [Fact]
        public void TurnsMissingFieldValueTextsIntoEmptyStrings()
        {
            var value = _mapping.MapToSQLite(new Access.MtFieldsValue { Level = 1, EntryId = 9 });

            Assert.Equal(("", "", "", ""), (value.Index, value.Path, value.Value, value.CompleteValue));
            Assert.Equal((1, 9), (value.Level, value.EntryId));
        }
    }
}
