// Stand-in for the studio's file termbase: creates the XML exporter of a termbase's provider.
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.TermbaseViewer;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory
{
    public class SQLiteExporterFactory : ISQLiteExporterFactory
    {
        public ISQLiteExporter CreateExporter(ITermbaseViewerTerminologyProvider provider) => new SQLiteExporter(provider);
    }
}
