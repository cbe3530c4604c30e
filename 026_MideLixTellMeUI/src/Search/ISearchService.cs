/*
 * Fills a searchable index from a collection, then queries it by text.
 */
using System.Collections.Generic;

namespace MideLix.TellMe.UI.Search
{
	public interface ISearchService<T>
	{
		void Populate(IEnumerable<T> collection);

		IEnumerable<T> Search(string text);
	}
}
