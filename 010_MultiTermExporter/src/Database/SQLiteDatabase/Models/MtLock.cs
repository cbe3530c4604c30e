/*
 * SQLite mtLocks row with ConceptId as its key, so a concept has at most one lock row with its
 * session id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    [Table("mtLocks")]
    public class MtLock
    {
        [Key]
        public int ConceptId { get; set; }
        public int Lock { get; set; }
        public string SessionId { get; set; }
    }
}
