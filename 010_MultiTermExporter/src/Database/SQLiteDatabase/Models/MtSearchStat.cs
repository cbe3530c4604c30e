/*
 * SQLite mtSearchStats row keyed by Id by convention; SearchType, SearchFlags and ExecutionTime
 * are strings here, unlike the int and DateTime properties of the Access model.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MultiTermExporter.Database.SQLiteDatabase.Models
{
    [Table("mtSearchStats")]
    public class MtSearchStat
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string SearchString { get; set; }
        public string SearchType { get; set; }
        public string SearchFlags { get; set; }
        public string IndexName { get; set; }
        public string FilterName { get; set; }
        public string ExecutionTime { get; set; }
    }
}
