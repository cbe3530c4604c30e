// Stand-in for the subtitle filters embedded content processor settings: the regex processor's settings kept under the subtitle filters file type.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
    public class SubtitlesEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
    {
    }
}
