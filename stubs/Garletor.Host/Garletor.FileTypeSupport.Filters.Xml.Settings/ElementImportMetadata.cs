// Stand-in for what a rule import learnt of one element: its name, its attributes and whether it is an empty inline
// element ("true"/"false").
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class ElementImportMetadata
    {
        public string Name { get; set; }

        public List<string> AttributeNames { get; } = new List<string>();

        public string IsInlinePlaceholder { get; set; } = "false";
    }
}
