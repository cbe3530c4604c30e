namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// One row of the analysis statistics table: the match category, its value as displayed and the colour of its
    /// chart slice.
    /// </summary>
    public class AnalysisStatisticModel
    {
        public string AnalysisText { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The slice colour as "#RRGGBB".
        /// </summary>
        public string Color { get; set; }

        public bool IsTotal { get; set; }
    }
}
