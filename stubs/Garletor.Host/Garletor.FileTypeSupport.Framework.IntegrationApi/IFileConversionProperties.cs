// Stand-in for the file type framework's conversion properties of a file.
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileConversionProperties
    {
        string OriginalFilePath { get; }

        Language SourceLanguage { get; }

        Language TargetLanguage { get; }
    }
}
