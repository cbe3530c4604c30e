/*
 * Settings page for the Excel exclusion settings that pairs ExclusionSettingsControl with
 * ExclusionSettings through the shared generic page base. It sets the page identity and help
 * topic, and calls the control after each base reset or refresh.
 */
namespace Filters.UI.MSOffice.Excel
{
    public class ExclusionSettingsPage
       : Filters.UI.Common.Shared.AbstractFilterSettingsPage<
            ExclusionSettingsControl,
            Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings.ExclusionSettings>
    {
        public ExclusionSettingsPage()
        {
            Id = "XlsxExclusionSettings";
            Name = StringResources.XlsxExclusionSettingsPage_Name;
            HelpTopic = "Exclusions_Excel_2007_2016";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.ResetUi();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUi();
        }
    }
}
