// Stand-in for the bilingual API: where a segment's translation came from.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface ITranslationOrigin
    {
        string OriginSystem { get; set; }
    }
}
