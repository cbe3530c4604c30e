using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Detection
{
    /// <summary>
    /// Base of the XML file types' detection pages: the rules grid over the file type's detection settings. The
    /// namespace mappings of the file type are handed to the grid, which warns about unmapped prefixes in XPath rules.
    /// </summary>
    public abstract class DetectionSettingsPage : AbstractFilterSettingsPage<FileTypeDetectionControl, FileTypeDetectionSettings>
    {
        protected override FileTypeDetectionControl CreateAndInitializeControl()
        {
            var control = base.CreateAndInitializeControl();
            var namespaceSettings = new XmlNamespaceSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                namespaceSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            control.SetNamespaceSettings(namespaceSettings);
            return control;
        }

        public override bool ValidateInput()
        {
            return Control.ValidateAllRules();
        }

        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }
    }
}
