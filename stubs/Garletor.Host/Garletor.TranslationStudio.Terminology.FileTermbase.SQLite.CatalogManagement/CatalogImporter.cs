// Stand-in for the studio's file termbase: the file's text becomes a catalog object named after the file.
using System.IO;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement
{
    public class CatalogImporter : ICatalogImporter
    {
        public CatalogItem Import(ISQLFileBasedTermbase termbase, string filePath, ObjectType objectType)
        {
            var name = Path.GetFileNameWithoutExtension(filePath);
            var id = ((SQLFileBasedTermbase)termbase).AddCatalog(name, objectType, File.ReadAllText(filePath));
            return new CatalogItem { Id = id, Name = name };
        }
    }
}
