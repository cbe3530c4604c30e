// Stand-in for the Microsoft Office filters' strings: the document property choices of the Word filter.
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources
{
    public static class CommonStrings
    {
        public static string FileInfoDontExtract => "Do not extract";

        public static string FileInfoExtractSummary => "Extract summary properties";

        public static string FileInfoExtractCustom => "Extract custom properties";

        public static string FileInfoExtractAll => "Extract all properties";
    }
}
