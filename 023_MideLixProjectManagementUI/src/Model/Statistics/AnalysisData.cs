using System.Collections.Generic;
using System.Drawing;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// One row of the analysis comparison grid: a project or file with its value per match category; the fuzzy bands
    /// are keyed by their header.
    /// </summary>
    public class AnalysisData
    {
        public string Text { get; set; }

        public Bitmap FileTypeImage { get; set; }

        public string Locked { get; set; }

        public string PerfectMatch { get; set; }

        public string Repetitions { get; set; }

        public string ContextMatch { get; set; }

        public string Exact { get; set; }

        public string New { get; set; }

        public string Total { get; set; }

        public bool IsTotal { get; set; }

        public Dictionary<string, string> PercentRanges { get; } = new Dictionary<string, string>();
    }
}
