// Stand-in for the HTML filter's file access, as its INI settings importer uses it: opens a file and detects its
// encoding.
using System.IO;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Html.Services
{
    public interface IFileService
    {
        Stream Open(string path);

        Pair<Codepage, DetectionLevel> DetectEncoding(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage);
    }
}
