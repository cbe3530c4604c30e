/*
 * A RESX embedded content settings page built on the shared XML embedded content page. It sets the
 * page id, name and help topic, and supplies RESX parser settings through the override below.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Filters.UI.Common.Shared;
using Filters.UI.XmlShared.Controls;
using Filters.UI.Xml2.EmbeddedContent;

namespace Filters.UI.Resx.EmbeddedContent
{
    public class ResxEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
    {
        public ResxEmbeddedContentSettingsPage() : base()
        {
            this.Id = "Resx_2_EmbedddedContentProcessor";
            this.Name = StringResources.EmbeddedContentProcessor_Name;
            this.HelpTopic = "Json_EmbeddedContent";
        }

        protected override XmlParserSettings IntitializeParserSettings()
        {
            // Returned as newly constructed, with no values read from a settings bundle here.
            return new ResxParserSettings();
        }
    }
}
