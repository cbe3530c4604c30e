// Stand-in for the regex filter's document structure rule: the opening and closing patterns of a structure, and
// whether it spans lines.
namespace Garletor.FileTypeSupport.Native.RegEx
{
    public class StructureRule
    {
        public StructureRule()
        {
        }

        public StructureRule(string openingPattern, string closingPattern, bool isMultiline)
        {
            OpeningPattern = openingPattern;
            ClosingPattern = closingPattern;
            IsMultiline = isMultiline;
        }

        public string OpeningPattern { get; set; }

        public string ClosingPattern { get; set; }

        public bool IsMultiline { get; set; }
    }
}
