// Stand-in for BCM-Lite: one side (source or target) of a paragraph, holding its segments.
namespace MideLix.BcmLite
{
    public class Paragraph : MarkupDataContainer
    {
        public Paragraph(params MarkupData[] children)
        {
            foreach (var child in children)
            {
                Add(child);
            }
        }
    }
}
