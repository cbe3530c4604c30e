// Stand-in for BCM-Lite: a standalone tag, referring to its definition in the file's skeleton.
namespace MideLix.BcmLite
{
    public class PlaceholderTag : MarkupData
    {
        public PlaceholderTag(int placeholderTagDefinitionId)
        {
            PlaceholderTagDefinitionId = placeholderTagDefinitionId;
        }

        public int PlaceholderTagDefinitionId { get; }

        public int TagNumber { get; set; }
    }
}
