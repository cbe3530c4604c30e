// Stand-in for the bilingual API: a segment pair's state (locked, confirmation level, translation origin).
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface ISegmentPairProperties
    {
        bool IsLocked { get; set; }

        ConfirmationLevel ConfirmationLevel { get; set; }

        ITranslationOrigin TranslationOrigin { get; set; }
    }
}
