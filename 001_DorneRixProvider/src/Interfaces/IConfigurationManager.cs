using System;
using System.Collections.Generic;

using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.Interfaces
{
	public interface IConfigurationManager
	{
		AIProviderSettings AIProviderSettings { get; }
		AIConfiguration Configuration { get; }
		/// <summary>
		/// Ids of connections removed through the settings dialog.
		/// </summary>
		List<string> RemovedConnections { get; set; }
		List<string> RemovedPrompts { get; set; }
		/// <summary>
		/// Load and Save move the whole configuration between storage and memory; OnSave is raised
		/// for saves.
		/// </summary>
		void Load();
		void Save();
		string ProvidersFolderPath { get; }

		/// <summary>
		/// Re-reads the custom providers folder into the in-memory
		/// configuration. Returns the effective provider ids.
		/// </summary>
		IReadOnlyList<string> ReloadProviders();

		/// <summary>
		/// Persists provider JSON for <paramref name = "id"/>.
		/// Returns effective provider ids.
		/// </summary>
		IReadOnlyList<string> SaveProvider(string id, string json);

		/// <summary>
		/// Removes the provider with the given id.
		/// </summary>
		bool DeleteProvider(string id);

		/// <summary>
		/// Resets a built-in provider to its packaged default.
		/// </summary>
		bool ResetProviderToDefault(string id);

		/// <summary>Ids of providers that ship in the plugin package.</summary>
		IReadOnlyCollection<string> BuiltInProviderIds { get; }

		/// <summary>
		/// Looks up a stored prompt or connection by its id.
		/// </summary>
		ModelPrompt GetPrompt(string id);
		ModelConnection GetConnection(string id);
		event EventHandler OnSave;
	}
}
