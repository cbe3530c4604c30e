// Stand-in for the language platform's language pair (source and target culture).
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.Core
{
    public class LanguagePair
    {
        public LanguagePair(CultureCode sourceCulture, CultureCode targetCulture)
        {
            SourceCulture = sourceCulture;
            TargetCulture = targetCulture;
        }

        public CultureCode SourceCulture { get; }

        public CultureCode TargetCulture { get; }
    }
}
