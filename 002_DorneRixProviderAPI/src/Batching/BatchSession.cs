using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DorneRix.Provider.API.Batching
{
    /// <summary>
    /// Translates units in windows of several units per request, stepping down on failure: a
    /// window whose request fails, or whose response leaves units out, has those units retried in
    /// the next smaller window size, and after the smallest one by single calls. With context on,
    /// each request carries the sources and translations of the units translated just before it.
    /// </summary>
    public class BatchSession
    {
        /// <summary>The window sizes, largest first; single calls follow the last.</summary>
        public IReadOnlyList<int> WindowSizes { get; set; } = new[] { 20, 5 };

        /// <summary>How many preceding segments a request carries as context.</summary>
        public int MaxContextSegments { get; set; } = 5;

        public Task RunBatchAsync(IReadOnlyList<int> unitIndices, bool includeContext, IBatchTranslator translator)
        {
            if (translator == null) throw new ArgumentNullException(nameof(translator));
            var carry = includeContext ? new List<BatchContextSegment>() : null;
            return RunAsync(unitIndices ?? Array.Empty<int>(), 0, translator, carry);
        }

        private async Task RunAsync(IReadOnlyList<int> units, int level, IBatchTranslator translator, List<BatchContextSegment> carry)
        {
            if (level >= WindowSizes.Count)
            {
                foreach (int unit in units)
                {
                    await translator.TranslateSingleAsync(unit, Context(carry)).ConfigureAwait(false);
                    Carry(carry, translator.GetCarrySource(unit), null);
                }
                return;
            }

            int size = Math.Max(1, WindowSizes[level]);
            for (int start = 0; start < units.Count; start += size)
            {
                var window = units.Skip(start).Take(size).ToList();
                var result = await translator.TranslateWindowAsync(window, Context(carry)).ConfigureAwait(false);
                if (result == null || result.IsHardFailure)
                {
                    await RunAsync(window, NextLevel(level, window.Count), translator, carry).ConfigureAwait(false);
                    continue;
                }
                if (result.IsAllSkipped)
                {
                    continue;
                }

                foreach (var item in result.Accepted)
                {
                    translator.CommitWindowUnit(item.UnitIndex, item.Translation);
                    Carry(carry, item.SourceXml, item.Translation);
                }
                if (result.Missing.Count > 0)
                {
                    await RunAsync(result.Missing, NextLevel(level, window.Count), translator, carry).ConfigureAwait(false);
                }
            }
        }

        /// <summary>The first smaller level whose windows are smaller than the one that failed (past the last: single calls).</summary>
        private int NextLevel(int level, int failedWindowCount)
        {
            int next = level + 1;
            while (next < WindowSizes.Count && WindowSizes[next] >= failedWindowCount)
            {
                next++;
            }
            return next;
        }

        private IReadOnlyList<BatchContextSegment> Context(List<BatchContextSegment> carry)
        {
            return carry == null ? null : carry.ToList();
        }

        private void Carry(List<BatchContextSegment> carry, string sourceXml, string targetXml)
        {
            if (carry == null || string.IsNullOrWhiteSpace(sourceXml)) return;
            carry.Add(new BatchContextSegment { SourceXml = sourceXml, TargetXml = targetXml });
            if (carry.Count > MaxContextSegments)
            {
                carry.RemoveRange(0, carry.Count - MaxContextSegments);
            }
        }
    }
}
