// Stand-in for the studio's file termbase: adds a catalog object from a file.
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement
{
    public interface ICatalogImporter
    {
        CatalogItem Import(ISQLFileBasedTermbase termbase, string filePath, ObjectType objectType);
    }
}
