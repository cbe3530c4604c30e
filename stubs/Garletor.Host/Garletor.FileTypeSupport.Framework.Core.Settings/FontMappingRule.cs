// Stand-in for the studio platform's font mapping rule: for one language, the font applied in place of the listed
// fonts ("<AllFonts>" standing for every font).
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public class FontMappingRule
    {
        public string Lcid { get; set; }

        public string LanguageCultureName { get; set; }

        public string ApplyFont { get; set; }

        public List<string> Font { get; set; } = new List<string>();
    }
}
