// Stand-in for the language platform's tag element of a segment: its id, anchor, kind and text equivalent.
namespace Garletor.LanguagePlatform.Core
{
    public class Tag : SegmentElement
    {
        public TagType Type { get; set; }

        public string TagID { get; set; }

        public int Anchor { get; set; }

        public string TextEquivalent { get; set; }

        public override SegmentElement Duplicate() => (Tag)MemberwiseClone();

        /// <summary>&lt;id&gt;, &lt;/id&gt;, &lt;id/&gt;; locked content shows its text.</summary>
        public override string ToString()
        {
            switch (Type)
            {
                case TagType.Start: return "<" + TagID + ">";
                case TagType.End: return "</" + TagID + ">";
                case TagType.LockedContent: return TextEquivalent;
                default: return "<" + TagID + "/>";
            }
        }
    }
}
