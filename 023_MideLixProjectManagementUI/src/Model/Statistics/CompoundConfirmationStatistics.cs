/*
 * Keeps the list itself and recomputes on every read, so each property access reflects the list's
 * current contents.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// Confirmation statistics summed over several statistics.
    /// </summary>
    internal class CompoundConfirmationStatistics : IConfirmationStatistics
    {
        private readonly IList<IConfirmationStatistics> _statistics;

        public CompoundConfirmationStatistics(IList<IConfirmationStatistics> statistics)
        {
            _statistics = statistics;
        }

        /// <summary>
        /// The level all the statistics share, else Mixed.
        /// </summary>
        public CombinedConfirmationLevel CombinedConfirmationLevel
        {
            get
            {
                var levels = _statistics.Select(s => s.CombinedConfirmationLevel).Distinct().ToList();
                // One distinct level is returned as it is, none gives Unspecified, and two or more
                // give Mixed. For example, Draft and Translated give Mixed.
                return levels.Count == 1 ? levels[0] : levels.Count == 0 ? CombinedConfirmationLevel.Unspecified : CombinedConfirmationLevel.Mixed;
            }
        }

        /// <summary>
        /// Each indexer call builds a new sum over that level.
        /// </summary>
        public ICountData this[ConfirmationLevel level] => new CompoundCountData(_statistics.Select(s => s[level]));
    }
}
