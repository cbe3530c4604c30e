using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.Common.Processors.WinUI
{
	/// <summary>
	/// The match rules dialog under the name the XML and HTML embedded content pages use for
	/// their document-structure (legacy) processor.
	/// </summary>
	public class LegacyEmbeddedContentConfigurationForm : RegexEmbeddedContentConfigurationForm
	{
		public LegacyEmbeddedContentConfigurationForm(IList<MatchRule> matchRules) : base(matchRules)
		{
		}
	}
}
