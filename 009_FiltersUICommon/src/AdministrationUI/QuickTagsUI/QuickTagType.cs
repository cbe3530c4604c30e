namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	/// <summary>
	/// Represents the different QuickTag types
	/// </summary>
	public enum QuickTagType
	{
		StandAloneTag,

		TagPair,

		/// <summary>
		/// The explicit 3 leaves 2 unused. StandAloneText, TextPair and Custom follow as 4, 5 and
		/// 6.
		/// </summary>
		Entity = 3,

		StandAloneText,

		TextPair,

		Custom
	}
}
