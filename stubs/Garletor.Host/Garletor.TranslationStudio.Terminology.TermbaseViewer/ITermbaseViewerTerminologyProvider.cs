// Stand-in for the studio's termbase viewer: a provider whose termbase can be browsed, exported and changed.
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer
{
    public interface ITermbaseViewerTerminologyProvider : ITerminologyProvider
    {
        ISQLFileBasedTermbase GetSQLFileBasedTermbase();
    }
}
