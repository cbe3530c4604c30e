/*
 * Hosts ExcelCommonSettingsControl as the common settings page for Excel files, giving it an id,
 * display name and help topic.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;

namespace Filters.UI.MSOffice.Excel
{
    public class ExcelCommonSettingsPage : AbstractFilterSettingsPage<ExcelCommonSettingsControl, CommonSettings>
    {
        public ExcelCommonSettingsPage()
        {
            Id = "XlsxCommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "Common_Excel_2007_2016";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The base call resets or reloads the settings. UpdateUI then copies the result into
            // the controls, which would otherwise keep showing old values.
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
