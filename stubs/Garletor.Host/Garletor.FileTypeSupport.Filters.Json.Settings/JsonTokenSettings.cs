// Stand-in for a JSON filter parser rule: a JSON path and the document structure of its text.
namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    public class JsonTokenSettings
    {
        public string Path { get; set; }

        public DocumentStructureInformation DocumentStructureInformation { get; set; } = new DocumentStructureInformation();
    }
}
