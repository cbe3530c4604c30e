// Stand-in for the INX filter's choice of the hyperlinks it extracts.
namespace Garletor.FileTypeSupport.Filters.Inx.Settings
{
    public enum HyperlinkExtractMode
    {
        DoNotExtractHyperlinks,
        ExtractCommonTypeHyperlinks,
        ExtractAllHyperlinks
    }
}
