// Stand-in for the delimited text filter's template component builder: what a new delimited file type is built from
// (here, the settings pages the new file type's wizard shows).
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    public class TemplateGenericDelimitedComponentBuilder : IFileTypeComponentBuilder
    {
        public IList<string> SettingsPageIds { get; } = new[] { "GenericDelimited_GeneralSettings", "GenericDelimited_RegexEmbeddedContentSettings" };
    }
}
