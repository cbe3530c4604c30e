// Stand-in for the bilingual API's locked content.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    internal class LockedContentItem : ILockedContent
    {
        private readonly MarkupDataContainer _content = new MarkupDataContainer();

        public IAbstractMarkupDataContainer Content => _content;

        public IAbstractMarkupDataContainer Parent { get; set; }

        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitLockedContent(this);

        public object Clone()
        {
            var copy = new LockedContentItem();
            _content.CopyTo(copy.Content);
            return copy;
        }
    }
}
