/*
 * Maps each hyperlink extraction mode to its localized display text from StringResources, and
 * returns null for any value outside the three handled modes.
 */
using Garletor.FileTypeSupport.Filters.Inx.Settings;

namespace Filters.UI.Inx
{
	public static class HyperlinkExtractModeExtensions
	{
		public static string Description(this HyperlinkExtractMode mode)
		{
			switch (mode)
			{
				case HyperlinkExtractMode.DoNotExtractHyperlinks:
					return StringResources.DoNotExtractHyperlinks;
				case HyperlinkExtractMode.ExtractCommonTypeHyperlinks:
					return StringResources.ExtractCommonTypeHyperlinks;
				case HyperlinkExtractMode.ExtractAllHyperlinks :
					return StringResources.ExtractAllHyperlinks;
				default:
					// Null signals a mode with no text, so callers must handle a missing
					// description.
					return null;
			}
		}
	}
}
