// Stand-in for the JSON filter's embedded content rule: the document structure whose text goes to an embedded processor (a file type configuration).
namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    public class EmbeddedProcessorRule
    {
        public string StructureInfoType { get; set; }

        public string EmbeddedProcessorId { get; set; }
    }
}
