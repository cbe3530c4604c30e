namespace Filters.UI.Xml2.Detection
{
    /// <summary>
    /// A row of the detection rules grid: the rule's type (one of the detection type texts) and its value.
    /// </summary>
    public class DetectionRule
    {
        public string Name { get; set; }

        public string Type { get; set; }
    }
}
