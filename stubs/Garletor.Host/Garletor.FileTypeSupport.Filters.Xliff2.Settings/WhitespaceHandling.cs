// Stand-in for the XLIFF 2 filter's whitespace handling.
namespace Garletor.FileTypeSupport.Filters.Xliff2.Settings
{
    public enum WhitespaceHandling
    {
        AlwaysPreserve,
        NormalizeUnlessPreserveAttribute,
        AlwaysNormalize
    }
}
