using Filters.UI.XmlShared.Controls;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// Parser rules control of the file types whose rules come from the documents themselves (ITS rules): no rules to
    /// edit.
    /// </summary>
    public class AutoParserRulesControl : AutomaticSettingsControl
    {
        public AutoParserRulesControl()
            : base(StringResources.ParserSettingsPage_Name, "The parser rules are taken from the ITS rules in each document; there are no rules to edit here.")
        {
        }
    }
}
