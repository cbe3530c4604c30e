/*
 * Wraps one provider behind a specification that decides from the provider's name and the query
 * whether the provider answers. When it does and the query starts with an @name word, that word is
 * removed before the wrapped provider searches.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Engine
{
	public class ConditionalSearchDataProvider : ISearchDataProvider
	{
		/// <summary>
		/// Both fields must be set before any member is used; Name and ProviderIcon also read
		/// through TruthProcessor.
		/// </summary>
		public ISearchSpecification Specification;
		public ISearchDataProvider TruthProcessor;

		public string Name => TruthProcessor.Name;

		public Icon ProviderIcon => TruthProcessor.ProviderIcon;

		public IEnumerable<ISearchDataProvider> GetProviderForQuery(string query)
		{
			if (Specification.IsSatisfiedBy(TruthProcessor.Name, query))
			{
				return new[] { TruthProcessor };
			}

			return Enumerable.Empty<ISearchDataProvider>();
		}

		public IEnumerable<ITellMeAction> SearchForSuggestion(string query)
		{
			if (!Specification.IsSatisfiedBy(TruthProcessor.Name, query))
			{
				return Enumerable.Empty<ITellMeAction>();
			}

			var searchText = query.Trim();
			if (searchText.StartsWith("@"))
			{
				// For "@Docs open file", parts[0] is "@Docs" and the search text becomes "open
				// file"; a bare "@Docs" has one part and returns nothing.
				var parts = searchText.Split(' ');
				if (parts.Length < 2)
				{
					return Enumerable.Empty<ITellMeAction>();
				}

				// Replace removes every occurrence of the prefix word, not only the leading one.
				searchText = searchText.Replace(parts[0], string.Empty).Trim();
			}

			return TruthProcessor.SearchForSuggestion(searchText);
		}
	}
}
