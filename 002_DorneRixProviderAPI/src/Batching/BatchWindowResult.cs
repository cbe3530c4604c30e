using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DorneRix.Provider.API.Batching
{
    /// <summary>
    /// The outcome of one window: nothing to send, a failed request, or the units the response
    /// translated acceptably and those it did not (to be retried in smaller windows).
    /// </summary>
    public sealed class BatchWindowResult
    {
        private static readonly Regex Tag = new Regex("<[^<>]+>");

        private BatchWindowResult(bool skipped, bool hardFailure, IReadOnlyList<BatchWindowItem> accepted, IReadOnlyList<int> missing)
        {
            IsAllSkipped = skipped;
            IsHardFailure = hardFailure;
            Accepted = accepted;
            Missing = missing;
        }

        /// <summary>Every unit of the window was excluded; nothing was sent.</summary>
        public bool IsAllSkipped { get; }

        /// <summary>The request failed; every unit of the window is to be retried.</summary>
        public bool IsHardFailure { get; }

        /// <summary>Requested units answered with a usable translation, in request order.</summary>
        public IReadOnlyList<BatchWindowItem> Accepted { get; }

        /// <summary>Requested units the response left out or answered unusably, in request order.</summary>
        public IReadOnlyList<int> Missing { get; }

        public static BatchWindowResult AllSkipped()
        {
            return new BatchWindowResult(true, false, Array.Empty<BatchWindowItem>(), Array.Empty<int>());
        }

        public static BatchWindowResult HardFailure()
        {
            return new BatchWindowResult(false, true, Array.Empty<BatchWindowItem>(), Array.Empty<int>());
        }

        /// <summary>
        /// Pairs the response units with the requested items by id (trimmed, any case; the first
        /// unit of an id wins). A unit is accepted when its translation is not blank and carries
        /// the same tags as its source, in any order.
        /// </summary>
        public static BatchWindowResult Translated(IReadOnlyList<BatchWindowItem> requested, IReadOnlyList<BatchUnit> units, IReadOnlyDictionary<string, string> sourceXmlById)
        {
            var byId = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var unit in units ?? Array.Empty<BatchUnit>())
            {
                string id = unit?.Id?.Trim();
                if (!string.IsNullOrEmpty(id) && !byId.ContainsKey(id))
                {
                    byId[id] = unit.Translation;
                }
            }

            var accepted = new List<BatchWindowItem>();
            var missing = new List<int>();
            foreach (var item in requested ?? Array.Empty<BatchWindowItem>())
            {
                string source = null;
                sourceXmlById?.TryGetValue(item.Id, out source);
                if (byId.TryGetValue(item.Id.Trim(), out var translation)
                    && !string.IsNullOrWhiteSpace(translation)
                    && SameTags(source, translation))
                {
                    accepted.Add(new BatchWindowItem(item.UnitIndex, item.Id) { Translation = translation, SourceXml = source });
                }
                else
                {
                    missing.Add(item.UnitIndex);
                }
            }

            return new BatchWindowResult(false, false, accepted, missing);
        }

        private static bool SameTags(string source, string translation)
        {
            var expected = Tag.Matches(source ?? string.Empty).Cast<Match>().Select(m => m.Value).OrderBy(t => t, StringComparer.Ordinal);
            var actual = Tag.Matches(translation).Cast<Match>().Select(m => m.Value).OrderBy(t => t, StringComparer.Ordinal);
            return expected.SequenceEqual(actual, StringComparer.Ordinal);
        }
    }
}
