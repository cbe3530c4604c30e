// Stand-in for the Word filter's choice of the document properties it extracts.
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings
{
    public enum ExtractDocumentPropertiesOptions
    {
        DontExtract,
        ExtractSummary,
        ExtractCustom,
        ExtractAll
    }
}
