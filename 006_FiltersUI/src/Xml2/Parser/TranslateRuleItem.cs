namespace Filters.UI.Xml2.Parser
{
    /// <summary>A choice of the rule dialog's translate box: its text and the stored value ("inherit", "yes", "no").</summary>
    public class TranslateRuleItem
    {
        public string DisplayValue { get; set; }

        public string Value { get; set; }
    }
}
