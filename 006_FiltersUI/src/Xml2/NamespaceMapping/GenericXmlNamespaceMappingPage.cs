/*
 * A settings page that pairs the plain namespace mapping control with XmlNamespaceSettings. Its
 * constructor only sets the page's identifier, its display name from resources and its help topic.
 */
namespace Filters.UI.Xml2.NamespaceMapping
{
    using Filters.UI.Common.Shared;
    using Garletor.FileTypeSupport.Filters.Xml.Settings;

    public class GenericXmlNamespaceMappingPage : 
        AbstractFilterSettingsPage<GenericXmlNamespaceMappingControl, XmlNamespaceSettings>
    {
        public GenericXmlNamespaceMappingPage()
        {
            Id = "GenericXml_2_NamespaceMapping";
            Name = StringResources.WizardCreateNew_NamespaceMappingName;

            HelpTopic = "TRNamespaces";
        }
    }
}
