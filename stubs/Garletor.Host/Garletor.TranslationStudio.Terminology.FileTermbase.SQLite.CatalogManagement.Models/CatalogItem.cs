// Stand-in for the studio's file termbase: a catalog object added to a termbase.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement.Models
{
    public class CatalogItem
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
