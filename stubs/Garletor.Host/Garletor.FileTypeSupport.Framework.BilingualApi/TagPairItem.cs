// Stand-in for the bilingual API's tag pair.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    internal class TagPairItem : MarkupDataContainer, ITagPair
    {
        public string TagId { get; set; }

        public string StartTagContent { get; set; }

        public string EndTagContent { get; set; }

        public IAbstractMarkupDataContainer Parent { get; set; }

        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitTagPair(this);

        public object Clone()
        {
            var copy = new TagPairItem { TagId = TagId, StartTagContent = StartTagContent, EndTagContent = EndTagContent };
            CopyTo(copy);
            return copy;
        }
    }
}
