// Stand-in for the HTML filter's template component builder, the template of new HTML file types. The HTML creator's
// own wizard pages edit all its settings, so the wizard adds no settings pages after them.
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Html
{
    public class TemplateHtmlFilterComponentBuilder : IFileTypeComponentBuilder
    {
        public IList<string> SettingsPageIds { get; } = new string[0];
    }
}
