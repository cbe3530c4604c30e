// Stand-in for BCM-Lite: a comment on content, referring to its definition in the file's skeleton.
namespace MideLix.BcmLite.Annotations
{
    public class CommentContainer : MarkupDataContainer
    {
        public CommentContainer(int commentDefinitionId)
        {
            CommentDefinitionId = commentDefinitionId;
        }

        public int CommentDefinitionId { get; }
    }
}
