// Stand-in for the studio platform's terminology provider: a termbase that can be searched and read by entry.
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface ITerminologyProvider
    {
        bool IsInitialized { get; }

        void Initialize();

        IList<ILanguage> GetLanguages();

        /// <summary>Terms of the source language found in <paramref name="text"/>, at most <paramref name="maxResultsCount"/>.</summary>
        IList<SearchResult> Search(string text, ILanguage source, ILanguage target, int maxResultsCount);

        Entry GetEntry(int id);
    }
}
