// Stand-in for the language platform's translation unit: source and target segment, their origin and, in the
// editor, the document's segment pair it comes from.
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class TranslationUnit
    {
        public Segment SourceSegment { get; set; }

        public Segment TargetSegment { get; set; }

        public TranslationUnitOrigin Origin { get; set; }

        public ConfirmationLevel ConfirmationLevel { get; set; }

        public PersistentObjectToken ResourceId { get; set; }

        public ISegmentPair DocumentSegmentPair { get; set; }
    }
}
