/*
 * Maps one row of the SQLite termbase's mtConcepts table, keyed by ConceptId, with its text and an
 * Incomplete flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    [Table("mtConcepts")]
    public class MtConcept
    {
        [Key]
        public int ConceptId { get; set; }
        public string Text { get; set; }
        public bool Incomplete { get; set; }
    }
}
