/*
 * Access mtFields row; it has no [Key] attribute, so EF Core uses Id as the key by convention.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.AccessDatabase.Models
{
    [Table("mtFields")]
    public class MtField
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
