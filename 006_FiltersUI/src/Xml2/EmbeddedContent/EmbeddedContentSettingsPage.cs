using System.Collections.Generic;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xml2.EmbeddedContent
{
    /// <summary>
    /// The embedded content page of an XML file type: the embedded content settings, with the file type's parser rules
    /// (whose structure rules can get a processor) and its regex processor settings (document structures and match
    /// rules), both loaded from the bundle here. File types with their own settings classes override the
    /// Initialize methods.
    /// </summary>
    public class EmbeddedContentSettingsPage : AbstractFilterSettingsPage<EmbeddedContentSettingsControl, EmbeddedContentProcessingSettings>
    {
        /// <summary>Whether the add dialog also takes an XPath typed in (not only a parser rule picked from the list).</summary>
        protected bool _insertXpathSelector;

        public EmbeddedContentSettingsPage()
        {
            Id = "Xml_2_EmbedddedContentProcessor";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "Json_EmbeddedContent";
        }

        protected virtual XmlParserSettings IntitializeParserSettings()
        {
            return new XmlParserSettings();
        }

        protected virtual EmbeddedContentRegexSettings InitializeRegexProcessorSettings()
        {
            return new EmbeddedContentRegexSettings();
        }

        private T Load<T>(T settings) where T : FileTypeSettingsBase
        {
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }

        protected override EmbeddedContentSettingsControl CreateAndInitializeControl()
        {
            // The regex rules and the parser rules come before the settings: showing the settings reads both.
            var control = new EmbeddedContentSettingsControl
            {
                SettingsBundle = SettingsBundle,
                FileTypeConfigurationId = FileTypeConfigurationId,
                SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds ?? new List<string>(),
                InsertXPathSelector = _insertXpathSelector,
                LegacyProcessorRules = Load(InitializeRegexProcessorSettings())
            };
            control.ParserSettings = Load(IntitializeParserSettings());
            control.Settings = Settings;
            return control;
        }

        /// <summary>The control writes its state into the settings and saves them (and the regex settings) to the bundle.</summary>
        public override void Save()
        {
            if (SettingsBundle != null)
            {
                Control.UpdateSettings();
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }
    }
}
