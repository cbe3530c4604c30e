using Garletor.Core.Globalization;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// One row of the confirmation statistics table: a confirmation level and its words, segments and characters as
    /// displayed.
    /// </summary>
    public class ConfirmationStatisticModel
    {
        public string Text { get; set; }

        public ConfirmationLevel ConfirmationLevel { get; set; }

        public string Words { get; set; }

        public string Segments { get; set; }

        public string Characters { get; set; }

        public bool IsTotal { get; set; }
    }
}
