// Stand-in for the HTML filter's template component builder, the template of new HTML file types.
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Html
{
    public class TemplateHtmlFilterComponentBuilder : IFileTypeComponentBuilder
    {
    }
}
