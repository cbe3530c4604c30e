/*
 * Registers the generic XML detection settings page. It pairs GenericXmlFileTypeDetectionControl
 * with FileTypeDetectionSettings through the shared filter settings page base, and sets the page
 * id, display name and help topic.
 */
using Filters.UI.Common.Shared;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Detection
{
    public class GenericXmlDetectionSettingsPage : AbstractFilterSettingsPage<GenericXmlFileTypeDetectionControl, FileTypeDetectionSettings>
    {
        public GenericXmlDetectionSettingsPage() : base()
        {
            Id = "Xml_2_FileTypeDetectionSettings";
            Name = StringResources.DetectionSettingsPage_Name;
            HelpTopic = "XML_File_Detection";
        }
    }
}
