using Filters.UI.Common.Shared;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Yaml.EmbeddedContent
{
    public class EmbeddedContentSettingsPage : AbstractFilterSettingsPage<EmbeddedContentSettingsControl, Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent.EmbeddedContentSettings>
    {
        public EmbeddedContentSettingsPage()
        {
            // NOTE: this must match the string registered in the page metadata in the filter manifest 
            // (e.g. <SettingsPageMetadata Id="XmlSettings" .../>), otherwise problems will occur when
            // the filter is used in the context of AS Pro and Filter Pro.
            Id = "YamlEmbedddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "Yaml_EmbeddedContent";
        }

        public override void ResetToDefaults()
        {
            // The base page resets first, then the control resets its own objects and redraws.
            base.ResetToDefaults();

            // Now reset the control itself
            Control.ResetToDefaults();
        }

        public override void Save()
        {
            // UI values go into the settings before the base page saves.
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            // The base page refreshes first, then the control reloads its view from the bundle.
            Control.UpdateControl();
        }

        public override object GetControl()
        {
            // The out of the box filter implementation have one instance 
            // of each page and the same instance of the control is always used.
            // Because of this, we have to call Refresh here so that 
            // the control is applying changes in the underlying settings object.
            var control = base.GetControl() as EmbeddedContentSettingsControl;
            if (control == null)
            {
                return null;
            }

            // The data is re-injected each time because the same control instance is reused.
            control.InitializeData(SubContentFileTypeConfigurationIds, SettingsBundle, FileTypeConfigurationId);
            control.UpdateControl();
            return control;
        }

        protected override EmbeddedContentSettingsControl CreateAndInitializeControl()
        {
            var control = new EmbeddedContentSettingsControl();
            control.InitializeData(SubContentFileTypeConfigurationIds, SettingsBundle, FileTypeConfigurationId);
            // The control edits the page's settings (its setter loads them from the bundle), so the page saves its edits.
            control.Settings = Settings;
            return control;
        }

        public override void OnDeactivate()
        {
            // Edits are written to the bundle when leaving the page, so they survive page
            // switches.
            Control.UpdateSettings();
            base.OnDeactivate();
        }
    }
}
