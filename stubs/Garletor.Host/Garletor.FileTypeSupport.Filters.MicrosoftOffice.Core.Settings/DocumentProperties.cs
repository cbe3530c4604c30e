// Stand-in for the Excel and PowerPoint filters' document property choice, shown by its name in their combo boxes.
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings
{
    public class DocumentProperties
    {
        public DocumentProperties(ExtractDocumentPropertiesOptions selectedPropertyOptions)
        {
            SelectedPropertyOptions = selectedPropertyOptions;
        }

        public ExtractDocumentPropertiesOptions SelectedPropertyOptions { get; }

        public override string ToString()
        {
            switch (SelectedPropertyOptions)
            {
                case ExtractDocumentPropertiesOptions.None: return "Do not extract";
                case ExtractDocumentPropertiesOptions.All: return "Extract all properties";
                case ExtractDocumentPropertiesOptions.FileName: return "Extract the file name";
                default: return "Extract the " + SelectedPropertyOptions.ToString().ToLowerInvariant();
            }
        }
    }
}
