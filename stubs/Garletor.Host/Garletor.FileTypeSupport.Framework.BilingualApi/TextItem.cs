// Stand-in for the bilingual API's text run.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    internal class TextItem : IText
    {
        public string Text { get; set; }

        public IAbstractMarkupDataContainer Parent { get; set; }

        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitText(this);

        public object Clone() => new TextItem { Text = Text };
    }
}
