// Stand-in for the studio's file termbase: exports concepts of a termbase to XML beside it.
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces
{
    public interface ISQLiteExporter
    {
        void ExportConcepts(List<int> conceptIds, Func<bool> isCancellationRequested = null);
    }
}
