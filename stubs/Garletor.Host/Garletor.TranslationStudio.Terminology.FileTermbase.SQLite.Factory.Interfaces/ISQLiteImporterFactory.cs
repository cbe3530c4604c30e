// Stand-in for the studio's file termbase: creates the importer of an open termbase.
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces
{
    public interface ISQLiteImporterFactory
    {
        ISQLiteImporter CreateImporter(ISQLFileBasedTermbase termbase);
    }
}
