// Stand-in for the bilingual API: a standalone tag with the file's tag markup and its text equivalent.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface IPlaceholderTag : IAbstractMarkupData
    {
        string TagId { get; }

        string TagContent { get; }

        string TextEquivalent { get; }
    }
}
