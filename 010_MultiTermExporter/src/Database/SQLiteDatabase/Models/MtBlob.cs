/*
 * Maps one row of the SQLite termbase's mtBlobs table, keyed by ObjectId, holding a byte array and
 * a name tied to ConceptId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    [Table("mtBlobs")]
    public class MtBlob
    {
        [Key]
        public int ObjectId { get; set; }
        public int ConceptId { get; set; }
        public byte[] Blob { get; set; }
        public string Name { get; set; }
    }
}
