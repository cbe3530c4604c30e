using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;

namespace Filters.UI.Html.EmbeddedContent
{
    /// <summary>
    /// A parser rule as the embedded content dialog lists it: its element name, with its condition where the
    /// condition is more than the name.
    /// </summary>
    public class HtmlParserRuleDisplayDetails
    {
        public HtmlParserElement ParserRule { get; set; }

        public string DisplayName
        {
            get
            {
                var condition = ParserRule.ConditionExpression.ConditionPath;
                return string.IsNullOrEmpty(condition) || condition == ParserRule.Name ? ParserRule.Name : $"{ParserRule.Name} ({condition})";
            }
        }
    }
}
