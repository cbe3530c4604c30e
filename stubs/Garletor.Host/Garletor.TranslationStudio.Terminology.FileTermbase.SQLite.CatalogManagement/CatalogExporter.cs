// Stand-in for the studio's file termbase: writes a catalog object's text (for the termbase definition: the
// termbase's definition XML).
using System.IO;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement
{
    public class CatalogExporter : ICatalogExporter
    {
        public void Export(ISQLFileBasedTermbase termbase, int objectId, string filePath, ObjectType objectType) =>
            File.WriteAllText(filePath, objectType == ObjectType.TermbaseDefinition
                ? termbase.TbDefinition
                : ((SQLFileBasedTermbase)termbase).GetCatalogContent(objectId));
    }
}
