namespace Filters.UI.RegEx
{
	/// <summary>
	/// Contains convenience methods for localizing boolean values.
	/// </summary>
	public static class BooleanExtensions
	{
		public static string ToLocalizedString(this bool b)
		{
			return b ? StringResources.TrueString : StringResources.FalseString;
		}

		/// <summary>
		/// Only an exact, case-sensitive match is true; any other string, null included, gives
		/// false.
		/// </summary>
		public static bool LocalizedToBoolean(this string localizedString)
		{
			if (localizedString == StringResources.TrueString)
			{
				return true;
			}

			return false;
		}
	}
}
