/*
 * Options page for HTML entity settings. It builds an EntitiesOptionsControl tied to the page's
 * settings bundle and file type configuration id, and creates HtmlEntitySettings from the same
 * bundle. Control and settings are kept in step on reset, save and refresh.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;

namespace Filters.UI.Html.Entities
{
    public class EntitiesOptionsPage : AbstractFilterSettingsPage<EntitiesOptionsControl, EntitySettings>
    {
        public EntitiesOptionsPage()
        {
            Id = "Html_EntitySettings";
            Name = StringResources.EntitiesSettingsPage_Name;
            HelpTopic = "HTML_Entities";
        }


        public override object GetControl()
        {
            if (Control == null)
            {
                // On first use the base creates the control, which then receives the bundle and
                // configuration id. If the cast gives null, null is returned.
                var settingsControl = (base.GetControl() as EntitiesOptionsControl);
                if (settingsControl != null)
                {
                    settingsControl.SetSettingsConfiguration(this.SettingsBundle, this.FileTypeConfigurationId);
                }

                return settingsControl;
            }

            return Control;
        }

        protected override EntitySettings CreateAndInitializeSettings()
        {
            var htmlSettings = new HtmlEntitySettings();
            htmlSettings.PopulateFromSettingsBundle(this.SettingsBundle, this.FileTypeConfigurationId);

            return htmlSettings;
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.ResetToDefaults();
            Control.UpdateUI();
        }


        public override void Save()
        {
            // Control values go into the settings before the base saves, so unsaved edits in the
            // control are kept.
            Control.UpdateSettings();
            base.Save();
        }


        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
