// Stand-in for the segment comparison library: a tag section (opening, closing or single), compared by its text.
namespace SegmentComparer.Structure
{
    public class Tag : Section
    {
        public enum TagType
        {
            Opening,
            Closing,
            Single
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public TagType Type { get; set; }
    }
}
