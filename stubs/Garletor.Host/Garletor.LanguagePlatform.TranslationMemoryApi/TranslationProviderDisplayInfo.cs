// Stand-in for the translation provider API's display information of a provider (name, tooltip, icons).
using System.Drawing;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public class TranslationProviderDisplayInfo
    {
        public string Name { get; set; }

        public string TooltipText { get; set; }

        public Icon TranslationProviderIcon { get; set; }

        public Image SearchResultImage { get; set; }
    }
}
