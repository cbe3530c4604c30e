/*
 * Lets the user edit this plugin's translation-provider options for the open project from a search
 * result. ShowDialog looks for the project's first provider reference whose URI scheme matches the
 * plugin scheme, checking main providers before project translation memories. When there is no
 * project or no match, it shows an information window instead. Otherwise the stored JSON state is
 * deserialised into options, used to build a provider and a settings view model, and shown in a
 * modal window. On confirmation, the edited values become new options, are serialised without
 * secrets and written back into the first matching reference in the same search order, and the
 * project is saved.
 */
using System;
using System.Linq;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Model;
using DorneRix.Provider.Services;
using DorneRix.Drarovex.Terminology.API;
using DorneRix.Provider.TranslationProvider;
using DorneRix.Provider.TranslationProvider.View;
using DorneRix.Provider.TranslationProvider.ViewModel;
using Newtonsoft.Json;
using Garletor.ProjectAutomation.Core;
using Garletor.TellMe.ProviderApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace DorneRix.Provider.TellMe
{
    public class ProviderSettingsAction : AbstractTellMeAction
    {
        /// <summary>
        /// The action is always reported as available; whether a project exists is checked only
        /// when the action runs.
        /// </summary>
        public override bool IsAvailable => true;
    
        public override string Category => string.Format(PluginResources.TellMe_Provider_Results, PluginResources.Plugin_Name);

        public ProviderSettingsAction()
        {
            Name = $"{PluginResources.Plugin_Name} Settings";
        }

        public override System.Drawing.Icon Icon => PluginResources.TellMeSettings;

        public override void Execute()
    {
            ShowDialog();
    }

        private void ShowDialog()
    {
            // Reads the projects controller from the host application; the null-conditional below
            // covers a missing controller as well as a missing project.
            ProjectsController projectsController = Garletor.Desktop.IntegrationApi.ApplicationHost<Garletor.TranslationStudioAutomation.IntegrationApi.Internal.GarletorMideLixApplication>.Application.GetController<ProjectsController>();
            if (projectsController?.CurrentProject == null)
    {
                ShowActionInfoWindow();
                return;
    }
    
            // A project that does not use this plugin's provider gets the same information window
            // as having no project at all.
            TranslationProviderReference translationProviderReference = GetTranslationProviderReference(projectsController);
            if (translationProviderReference == null)
    {
                ShowActionInfoWindow();
                return;
    }
    
        // State that is null or not valid JSON gives null options, so the provider is built with a
        // null connection rather than failing here.
        ProviderOptions existingProviderOptions = GetProviderOptions(translationProviderReference.State);
            ModelConnection existingOptionsConnection = existingProviderOptions?.Connection;
            IConfigurationManager configurationManager = DorneRixConfigurationManagerSingletonFactory.Instance;
            TerminologyProvider terminologyProvider = new TerminologyProvider();
            // The provider receives the raw state as well as the parsed connection; its
            // ProviderOptions, not existingProviderOptions, are what the dialog edits.
            DorneRixProvider dorneRixProvider = new DorneRixProvider(translationProviderReference.Uri, translationProviderReference.State, existingOptionsConnection, terminologyProvider);

        SettingsWindow window = new SettingsWindow();
            // The view model receives the window itself and the same terminology provider instance
            // that was passed to the provider.
            SettingsViewModel viewModel = new SettingsViewModel(window, dorneRixProvider.ProviderOptions, configurationManager, terminologyProvider);
            window.DataContext = viewModel;
    
        // ShowDialog returns a nullable bool, and only an explicit true saves, so cancelling or
        // closing the window leaves the project untouched.
        if (window.ShowDialog() == true)
    {
            // Fresh options are built from the view model's values, and the selected connection is
            // cloned rather than shared with the view model.
            ProviderOptions updatedProviderOptions = new ProviderOptions
    {
                Prompt = viewModel.SelectedPrompt,
                Connection = viewModel.SelectedConnection.Clone(),
                IncludeTags = viewModel.IncludeTags,
                UseCachedResults = viewModel.UseCachedResults,
                UseTerminologyProvider = viewModel.UseTerminologyProvider,
                TermbaseSearchDepth = viewModel.TermbaseSearchDepth,
                TermbaseUri = viewModel.TermbaseUri,
                IncludeTranslation = viewModel.IncludeTranslation,
                TranslationMatchValue = viewModel.TranslationMatchValue,
                IgnoreTranslated = viewModel.IgnoreTranslated,
                TermbaseMinimumMatchValue = viewModel.TermbaseMinimumMatchValue,
                TermbaseMaxResultCount = viewModel.TermbaseMaxResultCount
    };
    
            dorneRixProvider.ProviderOptions = updatedProviderOptions;
                // Writes these options into the project's provider configuration and saves the
                // project.
                UpdateProviderOptions(projectsController, dorneRixProvider.ProviderOptions);
    }
    }

        /// <summary>
        /// Shown when there is no open project or no matching provider; it points the user to the
        /// documentation page.
        /// </summary>
        private static void ShowActionInfoWindow()
    {
            SettingsActionInfoView settingsActionInfoView = new SettingsActionInfoView("https://appstore.daldavel.com/Plugin/249?tab=documentation");
            settingsActionInfoView.ShowDialog();
    }

        /// <summary>
        /// Persists the dialog's provider options into the existing translation-provider reference and pushes
        /// the updated configuration to the current Studio project.
        ///
        /// Strips secrets from the serialised JSON via <see cref="CredentialEnvelope.StripSecrets"/> before
        /// embedding it in the project state.
        /// </summary>
        private void UpdateProviderOptions(ProjectsController projectController, ProviderOptions providerOptions)
        {
            // The original connection is kept so the caller's options object can be put back
            // unchanged after serialisation.
            ModelConnection? preservedConnection = providerOptions.Connection;
            string transientState;
            try
            {
                // StripSecrets is given the clone, so secrets are removed only from the serialised
                // copy while the in-memory options keep them.
                providerOptions.Connection = preservedConnection?.Clone();
                CredentialEnvelope.StripSecrets(providerOptions.Connection);
                transientState = JsonConvert.SerializeObject(providerOptions);
            }
            finally
            {
                // Restoring the connection in finally means that even a failure during stripping
                // or serialising leaves providerOptions with its original connection.
                providerOptions.Connection = preservedConnection;
            }

            // A fresh configuration is read and searched in the same order as
            // GetTranslationProviderReference: main providers first, then project translation
            // memories.
            TranslationProviderConfiguration providersConfiguration = projectController.CurrentProject.GetTranslationProviderConfiguration();
            foreach (TranslationProviderCascadeEntry entry in providersConfiguration.Entries)
            {
                if (SupportsTranslationProviderUri(entry.MainTranslationProvider.Uri))
                {
                    // Only the first match is updated and saved; later entries with the same
                    // scheme keep their old state, and if nothing matches, nothing is written.
                    entry.MainTranslationProvider.State = transientState;
                    UpdateTranslationProviderConfiguration(projectController, providersConfiguration);
                    return;
                }
            }

            foreach (TranslationProviderCascadeEntry entry in providersConfiguration.Entries)
            {
                foreach (TranslationProviderReference translationMemory in entry.ProjectTranslationMemories)
                {
                    if (SupportsTranslationProviderUri(translationMemory.Uri))
                    {
                        translationMemory.State = transientState;
                        UpdateTranslationProviderConfiguration(projectController, providersConfiguration);
                        return;
                    }
                }
            }
        }

    /// <summary>
    /// Applies the configuration to the current project and saves it at once, so every successful
    /// update is persisted to disk.
    /// </summary>
    private static void UpdateTranslationProviderConfiguration(ProjectsController projectController, TranslationProviderConfiguration translationProviderConfiguration)
    {
            projectController.CurrentProject.UpdateTranslationProviderConfiguration(translationProviderConfiguration);
            projectController.CurrentProject.Save();
    }

        /// <summary>
        /// Main providers take priority: a matching main provider in any entry wins over a matching
        /// translation memory in an earlier entry.
        /// </summary>
        private TranslationProviderReference GetTranslationProviderReference(ProjectsController projectController)
        {
            TranslationProviderConfiguration translationProviderConfiguration = projectController.CurrentProject.GetTranslationProviderConfiguration();

    foreach (var entry in translationProviderConfiguration.Entries)
    {
        if (SupportsTranslationProviderUri(entry.MainTranslationProvider.Uri))
    {
            return entry.MainTranslationProvider;
    }
    }
    
    foreach (var entry in translationProviderConfiguration.Entries)
    {
        foreach (var translationMemory in entry.ProjectTranslationMemories)
        {
            if (SupportsTranslationProviderUri(translationMemory.Uri))
    {
                return translationMemory;
    }
    }
    }
    
            return null;
        }

    /// <summary>
    /// Any exception from deserialisation is swallowed and reported as null, which the caller
    /// treats as having no existing options.
    /// </summary>
    private ProviderOptions GetProviderOptions(string translationProviderState)
    {
            try
            {
                return JsonConvert.DeserializeObject<ProviderOptions>(translationProviderState);
            }
            catch
            {
            // Ignore
            }

            return null;
    }
    
        /// <summary>
        /// A null URI throws instead of returning false, so a reference without a URI stops the
        /// whole search.
        /// </summary>
        private bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            if (translationProviderUri == null)
                throw new ArgumentNullException(nameof(translationProviderUri));
    
            // This is a prefix test on the scheme, so any scheme that begins with the plugin's
            // scheme constant counts as a match.
            return translationProviderUri.Scheme.StartsWith(Constants.ProviderUriScheme);
        }

    }
}
