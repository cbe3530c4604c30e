using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    /// <summary>
    /// SQLite mtTerms row keyed by TermId: one term text, tied to its concept through ConceptId and
    /// to an index through IndexId.
    /// </summary>
    [Table("mtTerms")]
    public class MtTerm
    {
        [Key]
        public int TermId { get; set; }
        public int ConceptId { get; set; }
        public string TermText { get; set; }
        public int IndexId { get; set; }
    }
}
