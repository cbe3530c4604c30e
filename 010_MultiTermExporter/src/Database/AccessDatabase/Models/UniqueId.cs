/*
 * Access row of the UniqueIds table, keyed by TheName; the SQLite model maps its table as
 * mtUniqueIds instead.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.AccessDatabase.Models
{
    [Table("UniqueIds")]
    public class UniqueId
    {
        [Key]
        public string TheName { get; set; }
        public int TheId { get; set; }
    }
}
