/*
 * Detection control for generic XML that reuses AutoFileTypeDetectionControl. It only adds a plain
 * Settings property to meet IFileTypeSettingsAware for FileTypeDetectionSettings.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Xml2.Detection
{
    public class GenericXmlFileTypeDetectionControl : AutoFileTypeDetectionControl, IFileTypeSettingsAware<FileTypeDetectionSettings>
    {
        public FileTypeDetectionSettings Settings { get; set; }
    }
}
