// Stand-in for the studio's file termbase: imports concepts into an open termbase.
using System;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces
{
    public interface ISQLiteImporter
    {
        ImportConceptsResult ImportConcepts(string mtfContent, string mtfFilePath, Func<bool> isCancellationRequested = null);
    }
}
