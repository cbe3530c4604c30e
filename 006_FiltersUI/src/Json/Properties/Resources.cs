/*
 * Gives typed access to the JSON page strings. One ResourceManager is created on first use, and
 * each property looks up its key through that manager for the current UI culture.
 */
namespace Filters.UI.Json.Properties
{
	/// <summary>
	/// The strings of the JSON pages, from Resources.resx.
	/// </summary>
	internal static class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					// The base name must match the embedded resource's full name, or every lookup
					// fails.
					resourceMan = new global::System.Resources.ResourceManager("Filters.UI.Json.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// ResourceManager.GetString returns null for a key missing from the resources.
		/// </summary>
		internal static string EmbeddedContentProcessor_Name => ResourceManager.GetString("EmbeddedContentProcessor_Name");

		internal static string EmbeddedContentData_StructureLabel => ResourceManager.GetString("EmbeddedContentData_StructureLabel");

		internal static string EmbeddedContentData_ProcessorLabel => ResourceManager.GetString("EmbeddedContentData_ProcessorLabel");

		internal static string EmbeddedContentData_Incomplete => ResourceManager.GetString("EmbeddedContentData_Incomplete");
	}
}
