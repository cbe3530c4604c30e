// Stand-in for BCM-Lite: a run of text.
namespace MideLix.BcmLite
{
    public class TextMarkup : MarkupData
    {
        public string Text { get; set; }
    }
}
