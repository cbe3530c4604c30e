using System;
using Filters.UI.Xml2.ImportRules;

namespace Filters.UI.Xml2.FileTypeCreator
{
    /// <summary>
    /// Passes the events between the XML pages of a file type (the wizard's rule type choice, the rule import, the
    /// namespace and parser rules pages). Each is a plain delegate, so the page that raises it invokes it directly.
    /// </summary>
    public class EventContext
    {
        public EventHandler<ParserRuleType> RuleTypeSelected;

        public EventHandler<RulesEventArgs> RulesImported;

        public EventHandler<RulesEventArgs> RulesNotImported;

        public EventHandler<RulesEventArgs> RulesUpdated;

        public EventHandler<RulesEventArgs> NamespaceSettingsChangedByNamespacesPage;

        public EventHandler<RulesEventArgs> NamespaceSettingsChangedByParserRulesPage;

        public EventHandler CloseImportOverview;
    }
}
