/*
 * Maps one row of the Access termbase's mtCatalogObjects table: a description stored under its
 * ObjectId key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.AccessDatabase.Models
{
    [Table("mtCatalogObjects")]
    public class MtCatalogObject
    {
        [Key]
        public int ObjectId { get; set; }
        public string Description { get; set; }
    }
}
