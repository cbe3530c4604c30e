// Stand-in for the metadata a rule import keeps beside the settings: the elements it found.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlSettingsImportMetadata : FileTypeSettingsBase
    {
        public ObservableList<ElementImportMetadata> Elements { get; } = new ObservableList<ElementImportMetadata>();
    }
}
