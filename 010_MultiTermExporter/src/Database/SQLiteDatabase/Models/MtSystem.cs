/*
 * SQLite mtSystem row: a string name-value pair, keyed by the name itself.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    [Table("mtSystem")]
    public class MtSystem
    {
        [Key]
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
