/*
 * Configures the shared XML embedded content settings page for ITS with its own identifier, name
 * and help topic, and turns on the inherited XPath selector flag.
 */
using Filters.UI.Xml2.EmbeddedContent;

namespace Filters.UI.Its.EmbeddedContent
{
	public class ItsEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
	{
		public ItsEmbeddedContentSettingsPage()
			: base()
		{
			this.Id = "Its_2_EmbedddedContentProcessorSettings";
			this.Name = StringResources.EmbeddedContentProcessor_Name;
			this.HelpTopic = "Json_EmbeddedContent";
			_insertXpathSelector = true;
		}
	}
}
