using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    /// <summary>
    /// SQLite row of the mtUniqueIds table, keyed by TheName; the Access model maps its table as
    /// UniqueIds instead.
    /// </summary>
    [Table("mtUniqueIds")]
    public class MtUniqueId
    {
        [Key]
        public string TheName { get; set; }
        public int TheId { get; set; }
    }
}
