// Stand-in for BCM-Lite: a tag pair around content, referring to its definition in the file's skeleton.
namespace MideLix.BcmLite
{
    public class TagPair : MarkupDataContainer
    {
        public TagPair(int tagPairDefinitionId)
        {
            TagPairDefinitionId = tagPairDefinitionId;
        }

        public int TagPairDefinitionId { get; }

        public int TagNumber { get; set; }
    }
}
