/*
 * A trie node: each node maps a character to a child node and, where a stored word ends, holds the
 * actions filed under that word. The Add…Distinct methods keep children and actions free of
 * duplicates, and GetChild returns null for a missing character instead of throwing.
 */
using System.Collections.Generic;

namespace MideLix.TellMe.UI.Search.Implementation
{
    public class Node<T> : INode<T>
    {
        public Node()
        {
            IsEndOfWord = false;
            // A sorted dictionary makes children enumerate in character order, which sets the
            // order in which traversals meet them.
            Children = new SortedDictionary<char, INode<T>>();
            Actions = new List<T>();
        }

        public bool IsEndOfWord { get; set; }

        public IDictionary<char, INode<T>> Children { get; }

        public ICollection<T> Actions { get; }

        public void AddChildDistinct(char character)
        {
            if (!Children.ContainsKey(character))
            {
                Children.Add(character, new Node<T>());
            }
        }

        public void AddActionDistinct(T action)
        {
            if (!Actions.Contains(action))
            {
                Actions.Add(action);
            }
        }

        public bool Contains(char character)
        {
            return Children.ContainsKey(character);
        }

        public INode<T> GetChild(char character)
        {
            if (!Children.ContainsKey(character))
            {
                return null;
            }

            return Children[character];
        }
    }
}
