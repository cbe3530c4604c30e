// Stand-in for the language platform's search results of one segment.
using System.Collections;
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class SearchResults : IEnumerable<SearchResult>
    {
        private readonly List<SearchResult> _results = new List<SearchResult>();

        public Segment SourceSegment { get; set; }

        public int Count => _results.Count;

        public void Add(SearchResult result)
        {
            _results.Add(result);
        }

        public IEnumerator<SearchResult> GetEnumerator() => _results.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
