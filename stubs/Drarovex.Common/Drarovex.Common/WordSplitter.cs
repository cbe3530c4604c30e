// Stand-in for the common library's WordSplitter: splits a command line into words at spaces outside double quotes.
using System.Collections.Generic;
using System.Text;

namespace Drarovex.Common
{
    public class WordSplitter
    {
        /// <summary>
        /// Quotes that wrap a whole word are removed; quotes inside a word (Name="value") are kept.
        /// </summary>
        public IList<string> Split(string text)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            var quoted = false;
            foreach (var c in text ?? "")
            {
                if (c == '"') quoted = !quoted;
                if (char.IsWhiteSpace(c) && !quoted)
                {
                    Add(words, word);
                }
                else
                {
                    word.Append(c);
                }
            }
            Add(words, word);
            return words;
        }

        private static void Add(List<string> words, StringBuilder word)
        {
            var w = word.ToString();
            word.Clear();
            if (w.Length >= 2 && w[0] == '"' && w[w.Length - 1] == '"') w = w.Substring(1, w.Length - 2);
            if (w.Length > 0) words.Add(w);
        }
    }
}
