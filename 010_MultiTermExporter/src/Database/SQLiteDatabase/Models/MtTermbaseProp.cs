using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    /// <summary>
    /// SQLite mtTermbaseProps row keyed by PropId; Value is a string here but an integer in the
    /// Access model.
    /// </summary>
    [Table("mtTermbaseProps")]
    public class MtTermbaseProp
    {
        [Key]
        public int PropId { get; set; }
        public string Value { get; set; }
    }
}
