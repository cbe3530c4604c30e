/*
 * Maps one row of the Access termbase's mtCatalog table, keyed by ObjectId; the SQLite model of
 * the same table has the same properties with the same types.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.AccessDatabase.Models
{
    [Table("mtCatalog")]
    public class MtCatalog
    {
        [Key]
        public int ObjectId { get; set; }
        public string Name { get; set; }
        public int UserId { get; set; }
        public int RoleId { get; set; }
        public int ObjectType { get; set; }
        public bool SystemObject { get; set; }
        public string Description { get; set; }
        public int Version { get; set; }
    }
}
