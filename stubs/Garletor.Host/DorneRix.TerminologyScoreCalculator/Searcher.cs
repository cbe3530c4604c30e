// Stand-in for the terminology score calculator: scores each candidate term by how closely it occurs in the text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DorneRix.TerminologyScoreCalculator.Models;

namespace DorneRix.TerminologyScoreCalculator
{
    public static class Searcher
    {
        private static readonly char[] Separators = { ' ', '\t', '\r', '\n', '.', ',', ';', ':', '!', '?', '(', ')', '"', '\'' };

        /// <summary>
        /// Sets each candidate's Score to the best similarity (100 = identical, ignoring case) between
        /// the term and any run of as many words of the text, and returns them best first.
        /// </summary>
        public static Task<List<TermResult>> SearchAsync(string text, List<TermResult> candidates)
        {
            var words = (text ?? string.Empty).ToLowerInvariant().Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            foreach (var candidate in candidates ?? new List<TermResult>())
            {
                string term = (candidate.Text ?? string.Empty).ToLowerInvariant().Trim();
                int length = Math.Max(1, term.Split(Separators, StringSplitOptions.RemoveEmptyEntries).Length);
                int best = 0;
                for (int i = 0; i + length <= words.Length; i++)
                {
                    best = Math.Max(best, Similarity(term, string.Join(" ", words, i, length)));
                }
                candidate.Score = best;
            }
            return Task.FromResult((candidates ?? new List<TermResult>()).OrderByDescending(c => c.Score).ToList());
        }

        private static int Similarity(string a, string b)
        {
            int longest = Math.Max(a.Length, b.Length);
            if (longest == 0) return 100;
            var previous = Enumerable.Range(0, b.Length + 1).ToArray();
            for (int i = 1; i <= a.Length; i++)
            {
                var current = new int[b.Length + 1];
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                }
                previous = current;
            }
            return (int)Math.Round(100.0 * (longest - previous[b.Length]) / longest);
        }
    }
}
