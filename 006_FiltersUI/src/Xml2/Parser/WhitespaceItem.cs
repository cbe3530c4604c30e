namespace Filters.UI.Xml2.Parser
{
    /// <summary>A choice of the rule dialog's whitespace box: its text and the stored whitespace setting.</summary>
    public class WhitespaceItem
    {
        public string DisplayValue { get; set; }

        public string Value { get; set; }
    }
}
