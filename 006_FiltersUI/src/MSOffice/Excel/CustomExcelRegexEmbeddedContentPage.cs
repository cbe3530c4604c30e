/*
 * Settings page for regex-based embedded content in Excel files, which supplies Excel-specific
 * regex settings to the shared embedded-content page base.
 */
namespace Filters.UI.MSOffice.Excel
{
    using Common.Processors.WinUI;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
    using Garletor.FileTypeSupport.Filters.Processors;

    internal class CustomExcelRegexEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        public CustomExcelRegexEmbeddedContentPage()
        {
            Id = "XlsxRegexEmbeddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;            
        }

        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var excelRegexSettings = new ExcelEmbeddedContentRegexSettings();
            // With no bundle, the returned object keeps its own defaults instead of values loaded
            // for this file type configuration.
            if (SettingsBundle != null)
            {
                excelRegexSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return excelRegexSettings;
        }
    }
}
