// Stand-in for the DocBook file type's detection settings: the generic ones, detecting DocBook books and articles by default.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings
{
    public class DocBookFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public DocBookFileTypeDetectionSettings()
        {
            RootElementNames.Add("book");
            RootElementNames.Add("article");
        }
    }
}
