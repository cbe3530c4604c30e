// Stand-in for the Author-it file type's detection settings: the generic ones, detecting Author-it XML exports by default.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    public class AuthorItFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public AuthorItFileTypeDetectionSettings()
        {
            RootElementNames.Add("AuthorIT");
        }
    }
}
