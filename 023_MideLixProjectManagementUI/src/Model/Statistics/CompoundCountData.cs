/*
 * Adds up segments, words and characters once, at construction, from any number of counts.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// The sum of several counts.
    /// </summary>
    internal class CompoundCountData : ICountData
    {
        public CompoundCountData(IEnumerable<ICountData> counts)
        {
            // Null entries are dropped, so an empty or all-null input gives zeros.
            var list = counts.Where(c => c != null).ToList();
            Segments = list.Sum(c => c.Segments);
            Words = list.Sum(c => c.Words);
            Characters = list.Sum(c => c.Characters);
        }

        public int Segments { get; }

        public int Words { get; }

        public int Characters { get; }
    }
}
