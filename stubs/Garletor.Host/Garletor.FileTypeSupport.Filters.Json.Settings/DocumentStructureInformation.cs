// Stand-in for the document structure a JSON token's text is given.
namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    public class DocumentStructureInformation
    {
        public string StructureType { get; set; }
    }
}
