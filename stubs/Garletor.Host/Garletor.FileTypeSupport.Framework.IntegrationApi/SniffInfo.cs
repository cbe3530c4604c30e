// Stand-in for the file type framework's result of a file scan: the languages found in the file.
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class SniffInfo
    {
        public Pair<Language, DetectionLevel> DetectedSourceLanguage { get; set; } = new Pair<Language, DetectionLevel>(new Language(), DetectionLevel.Unknown);

        public Pair<Language, DetectionLevel> DetectedTargetLanguage { get; set; } = new Pair<Language, DetectionLevel>(new Language(), DetectionLevel.Unknown);
    }
}
