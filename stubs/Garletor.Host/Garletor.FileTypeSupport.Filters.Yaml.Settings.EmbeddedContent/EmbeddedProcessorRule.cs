// Stand-in for the YAML filter's embedded content rule: the parser rule (path) whose values go to an embedded processor (a file type configuration).
namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent
{
    public class EmbeddedProcessorRule
    {
        public string ParserRule { get; set; }

        public string FileTypeId { get; set; }
    }
}
