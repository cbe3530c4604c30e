// Stand-in for the studio platform's provider of the file grid's file type images.
namespace Garletor.TranslationStudio.Api.Common
{
    public interface IFileDataGridItemBitmapProvider
    {
    }
}
