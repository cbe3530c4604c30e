// Stand-in for the studio's file termbase: creates the MTF importer of an open termbase.
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory
{
    public class SQLiteImporterFactory : ISQLiteImporterFactory
    {
        public ISQLiteImporter CreateImporter(ISQLFileBasedTermbase termbase) => new SQLiteImporter((SQLFileBasedTermbase)termbase);
    }
}
