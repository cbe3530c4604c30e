// Stand-in for the Aspose.Slides HTML save options that 013 sets.
namespace Aspose.Slides.Export
{
    public class HtmlOptions : ISaveOptions
    {
        public bool SvgResponsiveLayout { get; set; }
        public IHtmlFormatter HtmlFormatter { get; set; }
    }
}
