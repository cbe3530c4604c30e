// Stand-in for a YAML filter parser rule: a YAML path, the context type of its text and the sibling key whose value names the segment.
namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser
{
    public class ParserRule
    {
        public string Path { get; set; }

        public string ContextInformation { get; set; }

        public string SidSiblingName { get; set; }
    }
}
