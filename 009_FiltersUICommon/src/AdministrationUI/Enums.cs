/*
 * Two enumerations for font style and text position, each with Inherit as its first value.
 */
namespace Filters.UI.Common.AdministrationUI
{
	public enum FontStyle
	{
		Inherit,
		Activate,
		Deactivate,
	}

	public enum TextPosition
	{
		Inherit,
		Normal,
		Superscript,
		Subscript
	}
}
