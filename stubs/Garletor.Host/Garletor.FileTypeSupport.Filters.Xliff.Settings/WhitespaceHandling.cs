// Stand-in for the XLIFF filter's whitespace handling.
namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    public enum WhitespaceHandling
    {
        Normalize,
        Preserve,
        NormalizeAlways
    }
}
