/*
 * Enumerable collection that indexes each element under several keywords and finds elements by a
 * term or by partial characters.
 */
using System.Collections.Generic;

namespace MideLix.TellMe.UI.Search
{
	public interface ISearchCollection<T> : IEnumerable<T> 
	{
		void Insert(IEnumerable<string> keywords, T element);

		IEnumerable<T> Search(string term);

		IEnumerable<T> SearchWithSuggestions(string characters);
	}
}
