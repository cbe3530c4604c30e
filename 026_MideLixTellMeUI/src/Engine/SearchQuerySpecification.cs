/*
 * Routes queries between providers. If the first word starts with @, it selects the provider whose
 * name matches it, ignoring case. Otherwise only the provider named TrieSearchEngine qualifies.
 */
using System;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Engine
{
	public class SearchQuerySpecification : ISearchSpecification
	{
		public bool IsSatisfiedBy(string providerName, string query)
		{
			if (string.IsNullOrEmpty(query))
			{
				return false;
			}

			var words = query.Trim().Split(' ');
			// Split returns at least one element even for whitespace-only text, so this branch
			// does not trigger.
			if (words.Length == 0)
			{
				return false;
			}

			var firstWord = words[0];
			if (firstWord.StartsWith("@"))
			{
				// TrimStart removes every leading @, so "@@Docs" also matches "Docs".
				firstWord = firstWord.TrimStart('@');
				return string.Equals(providerName, firstWord, StringComparison.InvariantCultureIgnoreCase);
			}

			return providerName == "TrieSearchEngine";
		}
	}
}
