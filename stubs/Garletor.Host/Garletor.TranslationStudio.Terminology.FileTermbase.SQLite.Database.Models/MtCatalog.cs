// Stand-in for the studio's file termbase: a row of the termbase's catalog (mtCatalog).
namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models
{
    public class MtCatalog
    {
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
