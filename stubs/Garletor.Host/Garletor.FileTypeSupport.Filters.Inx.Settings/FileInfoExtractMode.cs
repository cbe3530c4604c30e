// Stand-in for the INX filter's choice of the file information it extracts.
namespace Garletor.FileTypeSupport.Filters.Inx.Settings
{
    public enum FileInfoExtractMode
    {
        DoNotExtractFileInformation,
        ExtractFileDescriptionOnly,
        ExtractAllInformation
    }
}
