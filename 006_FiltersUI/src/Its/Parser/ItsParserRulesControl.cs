/*
 * Reuses the automatic XML parser rules control for ITS and exposes XmlParserSettings through an
 * auto-property for IFileTypeSettingsAware.
 */
using Filters.UI.Xml2;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Filters.UI.Xml2.Parser;

namespace Filters.UI.Its.Parser
{
	public partial class ItsParserRulesControl : AutoParserRulesControl, Garletor.FileTypeSupport.Framework.Core.Settings.IFileTypeSettingsAware<XmlParserSettings>
	{
		public XmlParserSettings Settings { get; set; }
	}
}
