// Stand-in for the studio's editor document.
namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IDocument
    {
    }
}
