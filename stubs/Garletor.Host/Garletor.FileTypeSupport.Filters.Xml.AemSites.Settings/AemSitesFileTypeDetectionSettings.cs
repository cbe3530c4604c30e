// Stand-in for the AEM Sites file type's detection settings: the generic ones, detecting AEM Sites exports by default.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    public class AemSitesFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public AemSitesFileTypeDetectionSettings()
        {
            RootElementNames.Add("jcr:root");
        }
    }
}
