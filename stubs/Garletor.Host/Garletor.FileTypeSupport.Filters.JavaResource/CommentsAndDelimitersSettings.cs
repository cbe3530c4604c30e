// Stand-in for the Java properties filter's comment and delimiter settings: the comment starts and key-value delimiters it knows, and whether comments are translated.
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    public class CommentsAndDelimitersSettings : FileTypeSettingsBase
    {
        public bool TranslateComments { get; set; }

        public List<string> Comments { get; } = new List<string> { "#", "!" };

        public List<string> Delimiters { get; } = new List<string> { "=", ":" };
    }
}
