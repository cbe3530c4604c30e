// Stand-in for the Aspose.Slides HTML formatter: a whole-document formatter with its CSS.
namespace Aspose.Slides.Export
{
    public class HtmlFormatter : IHtmlFormatter
    {
        private HtmlFormatter(string css, bool showSlideTitle)
        {
            Css = css;
            ShowSlideTitle = showSlideTitle;
        }

        public string Css { get; }

        public bool ShowSlideTitle { get; }

        public static IHtmlFormatter CreateDocumentFormatter(string css, bool showSlideTitle)
        {
            return new HtmlFormatter(css, showSlideTitle);
        }
    }
}
