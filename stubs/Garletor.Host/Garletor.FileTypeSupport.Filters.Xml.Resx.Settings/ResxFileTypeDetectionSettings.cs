// Stand-in for the RESX file type's detection settings: the generic ones, detecting .NET resource files by default.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx.Settings
{
    public class ResxFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public ResxFileTypeDetectionSettings()
        {
            RootElementNames.Add("root");
            XPaths.Add("/root/resheader[@name='resmimetype']");
        }
    }
}
