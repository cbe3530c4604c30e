// Stand-in for the studio's file termbase: creates the exporter of a termbase's provider.
using Garletor.TranslationStudio.Terminology.TermbaseViewer;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces
{
    public interface ISQLiteExporterFactory
    {
        ISQLiteExporter CreateExporter(ITermbaseViewerTerminologyProvider provider);
    }
}
