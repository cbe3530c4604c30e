/*
 * Node of a character trie: children keyed by character, the actions stored at the node, and a
 * flag marking where a whole word ends.
 */
using System.Collections.Generic;

namespace MideLix.TellMe.UI.Search
{
	public interface INode<T>
	{
		IDictionary<char, INode<T>> Children { get; }

		ICollection<T> Actions { get; }

		bool IsEndOfWord { get; set; }

		bool Contains(char character);

		void AddChildDistinct(char character);

		void AddActionDistinct(T action);

		INode<T> GetChild(char character);
	}
}
