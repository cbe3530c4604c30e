// Stand-in for the bilingual API: a run of text in a segment.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface IText : IAbstractMarkupData
    {
        string Text { get; set; }
    }
}
