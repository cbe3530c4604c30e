// Stand-in for BCM-Lite: where a segment's translation came from.
namespace MideLix.BcmLite
{
    public class TranslationOrigin
    {
        public int MatchPercent { get; set; }

        public string OriginType { get; set; }

        public string OriginSystem { get; set; }
    }
}
