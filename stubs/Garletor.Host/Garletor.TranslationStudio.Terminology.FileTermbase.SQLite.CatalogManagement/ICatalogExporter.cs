// Stand-in for the studio's file termbase: writes a catalog object to a file.
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement
{
    public interface ICatalogExporter
    {
        void Export(ISQLFileBasedTermbase termbase, int objectId, string filePath, ObjectType objectType);
    }
}
