// Stand-in for the ICML filter's choice of the file information it extracts.
namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    public enum ContentInfoExtractMode
    {
        NoExtract,
        ExtractDescriptionOnly,
        ExtractAll
    }
}
