// Stand-in for the mapping of a parser rule's nodes to the file type that processes their embedded content.
namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class EmbeddedProcessorRule
    {
        public string ParserRuleXPathSelector { get; set; }

        public string EmbeddedProcessorId { get; set; }
    }
}
