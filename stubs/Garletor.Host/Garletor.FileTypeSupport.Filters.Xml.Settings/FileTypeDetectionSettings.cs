// Stand-in for an XML file type's detection settings: a document is of the type when its document element, schema
// location, doctype, a namespace declaration or an XPath matches one of these.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class FileTypeDetectionSettings : FileTypeSettingsBase
    {
        protected override string SettingIdPrefix => "Detection.";

        public ObservableList<string> RootElementNames { get; } = new ObservableList<string>();

        public ObservableList<string> Namespaces { get; } = new ObservableList<string>();

        public ObservableList<string> XPaths { get; } = new ObservableList<string>();

        public ObservableList<string> DocTypeNames { get; } = new ObservableList<string>();

        public ObservableList<string> SchemaLocations { get; } = new ObservableList<string>();
    }
}
