/*
 * Access mtSearchStats row keyed by Id by convention; here SearchType and SearchFlags are integers
 * and ExecutionTime a DateTime, while the SQLite model stores all three as strings.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.AccessDatabase.Models
{
    [Table("mtSearchStats")]
    public class MtSearchStat
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string SearchString { get; set; }
        public int SearchType { get; set; }
        public int SearchFlags { get; set; }
        public string IndexName { get; set; }
        public string FilterName { get; set; }
        public DateTime ExecutionTime { get; set; }
    }
}
