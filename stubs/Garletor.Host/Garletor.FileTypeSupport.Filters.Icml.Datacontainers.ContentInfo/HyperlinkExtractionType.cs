// Stand-in for the ICML filter's choice of the hyperlinks it extracts.
namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    public enum HyperlinkExtractionType
    {
        NoExtract,
        SuppressConditionalTags,
        ExtractAll
    }
}
