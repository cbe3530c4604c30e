// Stand-in for the bilingual API's segment pair and its state.
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    internal class SegmentPairItem : ISegmentPair, ISegmentPairProperties, ITranslationOrigin
    {
        public ISegment Source { get; set; }

        public ISegment Target { get; set; }

        public ISegmentPairProperties Properties => this;

        public bool IsLocked { get; set; }

        public ConfirmationLevel ConfirmationLevel { get; set; }

        public ITranslationOrigin TranslationOrigin { get; set; }

        public string OriginSystem { get; set; }
    }
}
