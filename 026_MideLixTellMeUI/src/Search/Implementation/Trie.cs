/*
 * Stores actions in a character trie keyed by the words of their keywords and finds them by exact
 * word or by prefix. Inserting splits each keyword on whitespace, walks or creates one node per
 * character, marks the last node as a word end and files the action there. Lookups walk down from
 * the root with CrawlTo; prefix search then gathers the actions below the reached node in a
 * recursive depth-first walk, merging without duplicates. Enumerating the trie lists each stored
 * action once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MideLix.TellMe.UI.Search.Implementation
{

    public class Trie<T> : ISearchCollection<T>
    {

        private readonly INode<T> _root;

        public Trie(INode<T> root)
        {
            _root = root;
        }

        public void Insert(IEnumerable<string> keywords, T action)
        {
            // split if the words contain spaces
            // "some thing" => ["some", "thing"]
            foreach (var term in keywords)
            {
                foreach (var word in term.SplitByWhiteSpace())
                {
                    Insert(word, action);
                }
            }
        }

        public IEnumerable<T> Search(string word)
        {
            var node = CrawlTo(word);
            // A word that is only the start of stored words, such as "sav" when only "save" was
            // inserted, reaches a node without the end mark and finds nothing.
            if (node == null || !node.IsEndOfWord)
            {
                ICollection<T> empty = new List<T>();
                return empty;
            }

            // The node's own action collection is returned, not a copy.
            return node.Actions;
        }

        public IEnumerable<T> SearchWithSuggestions(string characters)
        {
            var discoveredActions = new List<T>();
            var node = CrawlTo(characters);
            if (node == null)
            {
                return discoveredActions;
            }

            // Add the actions that are contained at this point
            if (node.IsEndOfWord)
            {
                MergeDistinct(discoveredActions, node.Actions);
            }

            // Detect only awaits its own recursive calls, which complete without yielding, so
            // reading Result runs the whole walk on this thread.
            var suggestions = Detect(node, characters).Result;
            MergeDistinct(discoveredActions, suggestions);
            return discoveredActions;
        }

        public IEnumerator<T> GetEnumerator()
        {
            var actions = GetActions(_root);
            // GetActions repeats an action once for each word it was filed under, so Distinct is
            // needed to list it once.
            return actions.Distinct().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Insert(string term, T action)
        {
            var node = _root;
            foreach (var character in term)
            {
                // Add a pointer to the child node, keyed by character
                node.AddChildDistinct(character);
                // Crawl to that child node
                node = node.GetChild(character);
            }

            // Only the node of the last character is marked, so inserting "save" leaves the nodes
            // for "s", "sa" and "sav" unmarked.
            node.IsEndOfWord = true;
            node.AddActionDistinct(action);
        }

        private INode<T> CrawlTo(string term)
        {
            var node = _root;
            foreach (var character in term)
            {
                if (!node.Contains(character))
                {
                    return null;
                }

                node = node.GetChild(character);
            }

            return node;
        }

        private async Task<ICollection<T>> Detect(INode<T> node, string prefix)
        {
            var discoveredActions = new List<T>();
            foreach (var childEntry in node.Children)
            {
                if (childEntry.Value.IsEndOfWord)
                {
                    // Each child's own actions come before those found deeper beneath it, and
                    // children are visited in the order the node enumerates them.
                    MergeDistinct(discoveredActions, childEntry.Value.Actions);
                }

                var runningPrefix = prefix + childEntry.Key;
                var discovery = await Detect(childEntry.Value, runningPrefix);
                MergeDistinct(discoveredActions, discovery);
            }

            return discoveredActions;
        }

        private void MergeDistinct<K>(ICollection<K> into, IEnumerable<K> collection)
        {
            foreach (var entry in collection)
            {
                // The first occurrence keeps its position, so actions found earlier stay ahead of
                // later ones.
                if (!into.Contains(entry))
                {
                    into.Add(entry);
                }
            }
        }

        private IEnumerable<T> GetActions(INode<T> node)
        {
            var collection = new List<T>();
            collection.AddRange(node.Actions);
            foreach (var childEntry in node.Children)
            {
                var discoveredActions = GetActions(childEntry.Value);
                collection.AddRange(discoveredActions);
            }
            return collection;
        }
    }
}
