// Stand-in for the studio's file termbase: the file extension of each kind of catalog object.
using Garletor.TranslationStudio.Terminology.Common.Enums;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement
{
    public static class CatalogHelper
    {
        public static string GetExpectedExtension(ObjectType objectType) => "." + objectType.ToString().ToLowerInvariant();
    }
}
