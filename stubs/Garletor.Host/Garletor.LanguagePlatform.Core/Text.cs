// Stand-in for the language platform's text element of a segment.
namespace Garletor.LanguagePlatform.Core
{
    public class Text : SegmentElement
    {
        public Text(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override SegmentElement Duplicate() => new Text(Value);

        public override string ToString() => Value;
    }
}
