// Stand-in for the bilingual API: content locked against editing.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface ILockedContent : IAbstractMarkupData
    {
        IAbstractMarkupDataContainer Content { get; }
    }
}
