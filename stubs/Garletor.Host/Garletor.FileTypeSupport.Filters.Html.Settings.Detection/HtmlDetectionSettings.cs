// Stand-in for the HTML filter's detection settings: a file is of the file type when its document element is one of
// the root element names and, when doctypes are given, its doctype declaration names one of them. Predefined sets for
// HTML 4 and HTML 5.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Detection
{
    public class HtmlDetectionSettings : FileTypeSettingsBase
    {
        public ObservableList<string> RootElementNames { get; } = new ObservableList<string>();

        public ObservableList<string> DocTypes { get; } = new ObservableList<string>();

        public void PopulateHtml4Defaults() => Populate("-//W3C//DTD HTML 4.01//EN", "-//W3C//DTD HTML 4.01 Transitional//EN", "-//W3C//DTD HTML 4.01 Frameset//EN");

        public void PopulateHtml5Defaults() => Populate("html");

        private void Populate(params string[] docTypes)
        {
            RootElementNames.Clear();
            RootElementNames.Add("html");
            DocTypes.Clear();
            foreach (var docType in docTypes)
            {
                DocTypes.Add(docType);
            }
        }
    }
}
