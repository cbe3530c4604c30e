// Stand-in for the HTML filter's condition of a parser rule: the path the rule applies to, e.g. "p" or
// "script[@type='text/template']".
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser.Conditions
{
    public class ConditionExpression
    {
        public ConditionExpression()
        {
        }

        public ConditionExpression(string conditionPath)
        {
            ConditionPath = conditionPath;
        }

        public string ConditionPath { get; set; } = string.Empty;
    }
}
