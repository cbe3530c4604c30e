/*
 * Settings page that pairs MarkdownCommonSettingsControl with CommonSettings. Before each reset,
 * refresh, save and activation it passes the page's SubContentFileTypeConfigurationIds to the
 * control, so the combo boxes are filled from the current list.
 */
namespace Filters.UI.Markdown
{
    public class MarkdownCommonSettingsPage :
        Common.Shared.AbstractFilterSettingsPage
            <MarkdownCommonSettingsControl, Garletor.FileTypeSupport.Filters.Markdown.Settings.CommonSettings>
    {
        public MarkdownCommonSettingsPage()
        {
            Id = "MarkdownCommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "MarkdownCommonSettingsPage_Description";
        }

        public override void ResetToDefaults()
        {
            Control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;
            base.ResetToDefaults();
            Control.UpdateUi();
        }

        public override void Refresh()
        {
            Control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;
            base.Refresh();
            Control.UpdateUi();
        }

        public override void Save()
        {
            Control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;
            // The control's values are copied into Settings before the base save, so the combo
            // selections are included in what is saved.
            Control.UpdateSettings();
            base.Save();
        }

        public override void OnActivate()
        {
            base.OnActivate();
            Control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;
            Control.UpdateUi();
        }

        public override void OnDeactivate()
        {
            base.OnDeactivate();
            // Leaving the page writes the control state back into Settings, so Settings holds the
            // page's edits after it is left.
            Control.UpdateSettings();
        }
    }
}
