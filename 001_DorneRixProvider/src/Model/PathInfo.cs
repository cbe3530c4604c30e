using System.IO;
using DorneRix.Provider.Interfaces;
using Garletor.Versioning;

namespace DorneRix.Provider.Model
{
	/// <summary>
	/// The plug-in's files under the studio's user data folder: connections, prompt settings and the providers folder.
	/// </summary>
	public class PathInfo : IPathInfo
	{
		public PathInfo()
		{
			SettingsFolderPath = Path.Combine(VersionedPaths.UserAppDataPath, "DorneRix");
		}

		public string SettingsFolderPath { get; }

		public string ConnectionsFilePath => Path.Combine(SettingsFolderPath, "Connections.json");

		public string ProviderSettingsFilePath => Path.Combine(SettingsFolderPath, "ProviderSettings.json");

		public string ProvidersFolderPath => Path.Combine(SettingsFolderPath, "Providers");

		/// <summary>The earlier folder of user provider files, which the seeder migrates into the providers folder.</summary>
		public string CustomProvidersFolderPath => Path.Combine(SettingsFolderPath, "CustomProviders");
	}
}
