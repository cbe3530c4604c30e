// Stand-in for BCM-Lite: a comment's text under its id.
namespace MideLix.BcmLite.Skeleton
{
    public class CommentDefinition
    {
        public CommentDefinition(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public string Text { get; set; }
    }
}
