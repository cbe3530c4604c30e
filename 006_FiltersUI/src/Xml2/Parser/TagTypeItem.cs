namespace Filters.UI.Xml2.Parser
{
    /// <summary>A choice of the rule dialog's tag type box (structure or inline).</summary>
    public class TagTypeItem
    {
        public string DisplayValue { get; set; }

        public string Value { get; set; }
    }
}
