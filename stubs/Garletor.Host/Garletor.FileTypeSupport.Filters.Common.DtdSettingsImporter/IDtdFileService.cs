// Stand-in for the filters' file access of the DTD importer: opens a file and detects its encoding.
using System.IO;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter
{
    public interface IDtdFileService
    {
        Stream Open(string path);

        Pair<Codepage, DetectionLevel> DetectEncoding(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage);
    }
}
