namespace DorneRix.Provider.TranslationProvider
{
	/// <summary>
	/// Constants used in this project
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// Sets the URI scheme for the provider.
		/// Use <see cref="ProviderUriScheme"/> when referring to the Uri scheme for the provider to ensure this is common
		/// throughout the provider.
		/// </summary>
		public static string ProviderUriScheme = "dornerix";
	}
}
