// Stand-in for the bilingual API: an opening and closing tag around content, with the file's tag markup.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface ITagPair : IAbstractMarkupData, IAbstractMarkupDataContainer
    {
        string TagId { get; }

        string StartTagContent { get; }

        string EndTagContent { get; }
    }
}
