/*
 * Builds a companion wired to the shared configuration manager singleton. Settings are read from
 * configuration before the search service is built, so the search service receives the already
 * loaded CurrentSettings object.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion;

using DorneRix.Provider.Services;

namespace DorneRix.Provider.AICompanion
{
	[AICompanionFactory(Id = "DorneRixCompanionFactory")]
	internal class DorneRixCompanionFactory : IAICompanionFactory
	{
		#region IAICompanionFactory Members
		public IAICompanion GetAICompanion()
		{
			var configurationManager = DorneRixConfigurationManagerSingletonFactory.Instance;
			var settingsService = new AIAssistantSettingsService(configurationManager);
			settingsService.GetSettingsFromConfiguration();
			var searchService = new AIAssistantSearchService(configurationManager, settingsService.CurrentSettings);

			var dorneRixCompanion = new DorneRixCompanion(searchService, settingsService);
			return dorneRixCompanion;
		}
		#endregion
	}
}
