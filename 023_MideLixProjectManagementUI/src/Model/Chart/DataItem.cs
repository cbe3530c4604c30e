namespace MideLix.ProjectManagement.UI.Model.Chart
{
    /// <summary>
    /// One slice of a pie chart.
    /// </summary>
    public class DataItem
    {
        public double Value { get; set; }

        public string Label { get; set; }
    }
}
