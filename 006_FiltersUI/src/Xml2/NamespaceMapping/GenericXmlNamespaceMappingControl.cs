/*
 * A user control that carries XmlNamespaceSettings through its Settings property. It only builds
 * its designer layout and has no editing logic of its own.
 */
namespace Filters.UI.Xml2.NamespaceMapping
{
    using Garletor.FileTypeSupport.Filters.Xml.Settings;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using System.Windows.Forms;

    public partial class GenericXmlNamespaceMappingControl : UserControl, IFileTypeSettingsAware<XmlNamespaceSettings>
    {
        public GenericXmlNamespaceMappingControl()
        {
            InitializeComponent();
        }

        public XmlNamespaceSettings Settings { get; set; }
    }
}
