// Stand-in for the Excel and PowerPoint filters' choice of the document properties they extract.
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings
{
    public enum ExtractDocumentPropertiesOptions
    {
        None,
        Author,
        Description,
        Title,
        FileName,
        All
    }
}
