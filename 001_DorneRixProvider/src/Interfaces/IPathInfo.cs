/*
 * Exposes the file and folder paths for connections, provider settings, providers and settings.
 */
namespace DorneRix.Provider.Interfaces
{
	public interface IPathInfo
	{
		string ConnectionsFilePath { get; }
		string ProviderSettingsFilePath { get; }
		string ProvidersFolderPath { get; }
		string CustomProvidersFolderPath { get; }
		string SettingsFolderPath { get; }
	}
}
