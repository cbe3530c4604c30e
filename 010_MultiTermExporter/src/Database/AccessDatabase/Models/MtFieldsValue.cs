/*
 * Access mtFieldsValues row, keyed by Id through EF Core convention: one field value of entry
 * EntryId, placed by its Level, Index and Path.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.AccessDatabase.Models
{
    [Table("mtFieldsValues")]
    public class MtFieldsValue
    {
        public int Id { get; set; }
        public string Index { get; set; }
        public int Level { get; set; }
        public string Path { get; set; }
        public int EntryId { get; set; }
        public string Value { get; set; }
        public string CompleteValue { get; set; }
    }
}
