/*
 * Fills a search collection with actions keyed by their keywords and answers queries by splitting
 * the text on whitespace. Every term but the last must match a whole stored word, the last is
 * matched as a prefix, and only actions found for every term are kept.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Search.Implementation
{
    public class SearchService : ISearchService<AbstractTellMeAction>
    {
        private readonly ISearchCollection<AbstractTellMeAction> _searchCollection;

        public SearchService(ISearchCollection<AbstractTellMeAction> searchCollection)
        {
            _searchCollection = searchCollection;
        }

        public void Populate(IEnumerable<AbstractTellMeAction> collection)
        {
            if (collection == null)
            {
                return;
            }

            foreach (var apiAction in collection)
            {
                _searchCollection.Insert(apiAction.Keywords, apiAction);
            }
        }

        public IEnumerable<AbstractTellMeAction> Search(string text)
        {
            IEnumerable<AbstractTellMeAction> result = null;

            // Massage space delimited terms.
            var terms = text.SplitByWhiteSpace();
            // Whitespace-only text yields no terms, so nothing is searched; "open fi" gives
            // ["open", "fi"], where "open" must be a stored word and "fi" may be the start of one.
            if (terms.Count == 0)
            {
                return Enumerable.Empty<AbstractTellMeAction>();
            }

            // If there are n spaces, we need to match n prelim words, then the last word as a suggestion. 
            for (var i = 0; i < terms.Count - 1; i++)
            {
                var currentTerms = _searchCollection.Search(terms[i]);
                // The first term seeds the result and each later one narrows it with Intersect,
                // which is lazy and yields each action at most once.
                result = result?.Intersect(currentTerms) ?? currentTerms;
            }

            // Search all words for suggestions
            var suggestionActions = _searchCollection.SearchWithSuggestions(terms.LastOrDefault());

            // intersect them
            result = result?.Intersect(suggestionActions) ?? suggestionActions;

            return result;
        }
    }
}
