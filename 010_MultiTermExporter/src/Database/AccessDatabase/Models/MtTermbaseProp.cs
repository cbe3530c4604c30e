/*
 * Access mtTermbaseProps row keyed by PropId; Value is an integer here but a string in the SQLite
 * model.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.AccessDatabase.Models
{
    [Table("mtTermbaseProps")]
    public class MtTermbaseProp
    {
        [Key]
        public int PropId { get; set; }
        public int Value { get; set; }
    }
}
