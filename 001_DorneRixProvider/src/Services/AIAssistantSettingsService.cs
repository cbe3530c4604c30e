/*
 * Keeps one AISettings object in step with the configuration manager's prompts, connections,
 * auto-translate flag and context-segment limit, and hands it to callers. The constructor
 * subscribes to the manager's save event, so every save rebuilds the object from stored
 * configuration. GetSettingsFromConfiguration fills the object from stored configuration.
 * DisplaySettings fills it from the settings dialog's view model when the user accepts. Until
 * either runs, CurrentSettings is an empty AISettings.
 */
using DorneRix.Provider.Interfaces;


using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;


using System.Collections.Generic;                                   // Lists, IEnumerable
using System.Linq;    
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.Extensions;

namespace DorneRix.Provider.Services
{

    public class AIAssistantSettingsService : IAIAssistantSettingsService
    {
        private readonly IConfigurationManager _configurationManager;
        /// <summary>
        /// Both update paths change this one instance in place, so callers that already hold the
        /// reference also see later changes.
        /// </summary>
        private AISettings _currentSettings;


        #region constructors
        public AIAssistantSettingsService(IConfigurationManager configurationManager)
        {
            this._configurationManager = configurationManager;
            this._currentSettings = new AISettings();
            // From here on, each configuration save triggers OnConfigurationSaved and refreshes
            // the settings.
            _configurationManager.OnSave += OnConfigurationSaved;
        }
        #endregion constructors


        public AISettings GetSettingsFromConfiguration()
        {
            var prompts = _configurationManager.AIProviderSettings.Prompts;
            var connections = _configurationManager.Configuration.Connections;

            var aiAssistantPrompts = prompts.ToPrompts();
            var aiAssistantConnections = connections.ToConnections();

            // Falls back to the first entry when none is marked selected. For example, with A
            // unselected and B selected the result is B, and with neither selected it is A. An
            // empty list gives null, which the next lines replace with a blank Prompt or
            // Connection.
            var selectedPrompt = prompts.FirstOrDefault(cp => cp.Selected) ?? prompts.FirstOrDefault();
            var selectedConnection = connections.FirstOrDefault(cc => cc.Selected) ?? connections.FirstOrDefault();

            var aiAssistantSelectedPrompt = selectedPrompt?.ToPrompt() ?? new Prompt();
            var aiAssistantSelectedConnection = selectedConnection?.ToConnection() ?? new Connection();

            _currentSettings.SelectedPrompt = aiAssistantSelectedPrompt;
            _currentSettings.SelectedConnection = aiAssistantSelectedConnection;
            _currentSettings.Prompts = aiAssistantPrompts;
            _currentSettings.Connections = aiAssistantConnections;
            _currentSettings.AutoTranslateEnabled = _configurationManager.AIProviderSettings.AutoTranslate;
            _currentSettings.MaxContextSegments = _configurationManager.AIProviderSettings.MaxContextSegments;

            return _currentSettings;
        }

        public bool DisplaySettings(AISettingsDialogParams dialogParams)
        {
            var view = new TranslationProvider.View.AssistantSettingsWindow();
            var viewModel = new TranslationProvider.ViewModel.AssistantSettingsViewModel(view, _configurationManager, dialogParams.SelectedPrompt, dialogParams.SelectedConnection);
            view.DataContext = viewModel;

            // ShowDialog returns a nullable bool, so only an explicit true applies changes. False
            // or null leaves the settings untouched.
            var dialogResult = view.ShowDialog();
            if (dialogResult == true)
            {
                if (viewModel.ClearCache)
                {
                    // Empties the cache that translation lookups read when cached results are
                    // enabled.
                    AIProviderFactory.GetSharedCache().Clear();
                }

                // Update current settings with the results from the settings dialog
                _currentSettings.SelectedPrompt = viewModel.SelectedPrompt?.ToPrompt() ?? new Prompt();
                // Uses the same null fallbacks as GetSettingsFromConfiguration, so the selected
                // prompt and connection are never null after acceptance.
                _currentSettings.SelectedConnection = viewModel.SelectedConnection?.ToConnection() ?? new Connection();
                _currentSettings.Prompts = viewModel.PromptItems.ToPrompts();
                _currentSettings.Connections = viewModel.Connections.ToConnections();
                _currentSettings.AutoTranslateEnabled = viewModel.AutoTranslate;
                _currentSettings.MaxContextSegments = viewModel.MaxContextSegments;

                return true;
            }

            return false;
        }

        public AISettings CurrentSettings => _currentSettings;

        private void OnConfigurationSaved(object sender, System.EventArgs e)
        {
            // Refresh current settings from configuration when it's saved
            _currentSettings = GetSettingsFromConfiguration();
        }
    }
}
