/*
 * Settings page that pairs the ITS parser rules control with XmlParserSettings; the constructor
 * sets its identifier, display name and help topic key.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Its.Parser
{
	public class ItsParserRulesPage : AbstractFilterSettingsPage<ItsParserRulesControl, XmlParserSettings>
	{
		public ItsParserRulesPage()
			: base()
		{
			this.Id = "Its_2_ParserSettings";
			this.Name = StringResources.ParserSettingsPage_Name;
			this.HelpTopic = "Generic_XML_Parser_Rules_Settings";
		}
	}
}
