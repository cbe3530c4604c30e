// Stand-in for the HTML filter's embedded content rule: the content of the elements a parser rule (by name and
// condition) matches goes to the embedded content processor (a file type configuration id).
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent
{
    public class EmbeddedContentRuleMapping
    {
        public string EmbeddedContentProcessorId { get; set; }

        public string ParserRuleName { get; set; }

        public string ParserRuleConditionPath { get; set; }

        public bool IsMatchingWithParserRule(HtmlParserElement parserRule) =>
            parserRule != null && parserRule.Name == ParserRuleName && parserRule.ConditionExpression.ConditionPath == ParserRuleConditionPath;
    }
}
