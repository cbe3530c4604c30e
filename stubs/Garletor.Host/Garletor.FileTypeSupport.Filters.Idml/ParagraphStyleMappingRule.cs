// Stand-in for the IDML filter's paragraph style mapping: an InDesign paragraph style and the context type its
// paragraphs get.
namespace Garletor.FileTypeSupport.Filters.Idml
{
    public class ParagraphStyleMappingRule
    {
        public ParagraphStyleMappingRule()
        {
        }

        public ParagraphStyleMappingRule(string paragraphStyleName, string contextType)
        {
            ParagraphStyleName = paragraphStyleName;
            ContextType = contextType;
        }

        public string ParagraphStyleName { get; set; }

        public string ContextType { get; set; }
    }
}
