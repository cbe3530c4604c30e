// Stand-in for the file type framework's properties of a file in a bilingual document.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileProperties
    {
        IFileConversionProperties FileConversionProperties { get; }
    }
}
