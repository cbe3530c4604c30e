// Stand-in for an XML file type's namespace settings: how namespaces are used and the prefix mappings.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlNamespaceSettings : FileTypeSettingsBase
    {
        public NamespaceUsage NamespaceUsage { get; set; } = NamespaceUsage.NotUsed;

        public ObservableList<XmlNamespace> Namespaces { get; } = new ObservableList<XmlNamespace>();
    }
}
