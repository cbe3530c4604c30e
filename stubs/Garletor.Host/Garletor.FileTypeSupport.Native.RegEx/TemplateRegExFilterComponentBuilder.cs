// Stand-in for the regex filter's template component builder: what a new regex file type is built from (here, the
// settings pages the new file type's wizard shows).
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    public class TemplateRegExFilterComponentBuilder : IFileTypeComponentBuilder
    {
        public IList<string> SettingsPageIds { get; } = new[] { "Regex_DocumentStructure", "Regex_InlineTags", "Regex_CommonSettings" };
    }
}
