/*
 * SQLite mtIndexes row, keyed by Id by convention, pairing an index name with a locale.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    [Table("mtIndexes")]
    public class MtIndex
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Locale { get; set; }
    }
}
