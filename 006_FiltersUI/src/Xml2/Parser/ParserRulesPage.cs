using Filters.UI.Common.Shared;
using Filters.UI.Xml2.FileTypeCreator;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// The parser rules page of an XML file type: the rules grid over the parser settings, with the file type's
    /// namespace settings (which tell XPath rules from element-type rules). File types with their own settings classes
    /// override CreateAndInitializeSettings and InitializeNamespaceSettings; the namespace settings are loaded here.
    /// </summary>
    public class ParserRulesPage : AbstractFilterSettingsPage<ParserRulesControl, XmlParserSettings>
    {
        public ParserRulesPage()
        {
            Id = "Xml_2_ParserSettings";
            Name = StringResources.ParserSettingsPage_Name;
            HelpTopic = "Generic_XML_Parser_Rules_Settings";
        }

        protected virtual XmlNamespaceSettings InitializeNamespaceSettings()
        {
            return new XmlNamespaceSettings();
        }

        private bool HasStoredSettings => SettingsBundle != null && FileTypeConfigurationId != null;

        protected override ParserRulesControl CreateAndInitializeControl()
        {
            var namespaceSettings = InitializeNamespaceSettings();
            if (HasStoredSettings)
            {
                namespaceSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // The namespace settings come first: showing the rules reads them.
            var control = new ParserRulesControl(SettingsBundle, new EventContext()) { NamespaceSettings = namespaceSettings };
            control.Settings = Settings;
            if (HasStoredSettings)
            {
                control.FileTypeDefintionId = new FileTypeDefinitionId(FileTypeConfigurationId);
            }
            return control;
        }

        /// <summary>The control writes the grid into the settings and saves them with the namespace settings.</summary>
        public override void Save()
        {
            if (HasStoredSettings)
            {
                Control.Save();
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (HasStoredSettings)
            {
                Control.NamespaceSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            Control.UpdateUI();
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }
    }
}
