/*
 * Contract for loading AI settings from configuration, showing the settings dialog and exposing
 * current settings.
 */
using System.Windows.Forms;

using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

namespace DorneRix.Provider.Interfaces
{
	public interface IAIAssistantSettingsService
	{
		AISettings GetSettingsFromConfiguration();

		bool DisplaySettings(AISettingsDialogParams dialogParams);

		AISettings CurrentSettings { get; }
	}
}
