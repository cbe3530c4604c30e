// Stand-in for the bilingual API's placeholder tag.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    internal class PlaceholderTagItem : IPlaceholderTag
    {
        public string TagId { get; set; }

        public string TagContent { get; set; }

        public string TextEquivalent { get; set; }

        public IAbstractMarkupDataContainer Parent { get; set; }

        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitPlaceholderTag(this);

        public object Clone() => new PlaceholderTagItem { TagId = TagId, TagContent = TagContent, TextEquivalent = TextEquivalent };
    }
}
