using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Model;
using DorneRix.Provider.Services;
using DorneRix.Provider.TranslationProvider.View;
using DorneRix.Provider.TranslationProvider.ViewModel;
using DorneRix.Drarovex.Terminology.API;
using NLog;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using CoreConstants = DorneRix.Provider.TranslationProvider.Constants;

namespace DorneRix.Provider.TranslationProvider
{
	/// <summary>
	/// Implementation of the <see cref="ITranslationProviderWinFormsUI"/> interface.
	/// </summary>
	[TranslationProviderWinFormsUi(
		Id = "DorneRixProviderWinFormsUI",
		Name = "DorneRixProvider_Name",
		Description = "DorneRixProvider_Description",
		Icon = "DorneRix")]
	public class DorneRixProviderWinFormsUI : ITranslationProviderWinFormsUI
	{
		/// <summary>
		/// A logger for this class
		/// </summary>
		readonly Logger _logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The name of this UI provider
		/// </summary>
		public string TypeName => PluginResources.DorneRixProvider_Name;

		/// <summary>
		/// A description about this provider
		/// </summary>
		public string TypeDescription => PluginResources.DorneRixProvider_Name;

		/// <summary>
		/// Flag indicating that the provider supports editing
		/// </summary>
		public bool SupportsEditing => true;

		/// <summary>
		/// Flag indicating that this UI supports the specified translation provider Uri
		/// </summary>
		/// <param name="translationProviderUri">The Uri to check</param>
		/// <returns>returns true if the translation provider Uri ia supported</returns>
		public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			// A null URI is rejected explicitly so callers get an ArgumentNullException instead of
			// a NullReferenceException from reading Scheme.
			if (translationProviderUri == null)
			{
				throw new ArgumentNullException(nameof(translationProviderUri));
			}

			// StartsWith is used rather than an exact match, so any scheme beginning with
			// "dornerix" is accepted as this provider's.
			return translationProviderUri.Scheme.StartsWith(CoreConstants.ProviderUriScheme);
		}

		/// <summary>
		/// Called to browse for a new translation provider
		/// </summary>
		/// <param name="owner">The owner window for the UI</param>
		/// <param name="languagePairs">language combination</param>
		/// <param name="credentialStore">A credential store for the provider</param>
		/// <returns>The user may specify a translation provider</returns>
		public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
		{
			const string method = "Browse Provider Settings";

			var terminologyProvider = new TerminologyProvider();
			var settingsWindow = new SettingsWindow();
			var settingsProvider = DorneRixConfigurationManagerSingletonFactory.Instance;

			var settingsViewModel = new SettingsViewModel(settingsWindow, null, settingsProvider, terminologyProvider);

			settingsWindow.DataContext = settingsViewModel;

			// ShowDialog returns a nullable bool; only an explicit true counts as confirmation, so
			// both cancel and a null result fall through to returning null.
			if (settingsWindow.ShowDialog() == true)
			{
				// Clearing applies to the shared cache from AIProviderFactory, so cached results
				// are dropped for every provider instance and not just the one being created.
				if (settingsViewModel.ClearCache)
				{
					var cache = AIProviderFactory.GetSharedCache();
					cache.Clear();
				}

				// Every instance shares the same URI, the scheme followed by an empty authority
				// and root path, so only one credential entry exists for this provider type no
				// matter how often it is added.
				var translationProviderUri = new Uri(Constants.ProviderUriScheme + ":///");

				// We've only been given a ModelConnection. Twiddling the prompt name does nothing. That's fine.
				DorneRixProvider translationProvider = new DorneRixProvider(translationProviderUri, null, settingsViewModel.SelectedConnection, terminologyProvider);
				string providerState = CredentialEnvelope.Pack(settingsViewModel.SelectedConnection);
				var credentials = new TranslationProviderCredential(providerState, true);

				// The store is cleared of any credential for this URI before adding, so a second
				// Browse overwrites the saved connection rather than leaving an earlier entry in
				// place.
				credentialStore.RemoveCredential(translationProviderUri); //because I can't see if it exists or not
				credentialStore.AddCredential(translationProviderUri, credentials);

				var newProviderOptions = new ProviderOptions
				{
					Prompt = settingsViewModel.SelectedPrompt,
					Connection = settingsViewModel.SelectedConnection.Clone(),
					IncludeTags = settingsViewModel.IncludeTags,
					UseCachedResults = settingsViewModel.UseCachedResults,
					UseTerminologyProvider = settingsViewModel.UseTerminologyProvider,
					TermbaseSearchDepth = settingsViewModel.TermbaseSearchDepth,
					TermbaseUri = settingsViewModel.TermbaseUri,
					TranslationMatchValue = settingsViewModel.TranslationMatchValue,
					IncludeTranslation = settingsViewModel.IncludeTranslation,
					IgnoreTranslated = settingsViewModel.IgnoreTranslated,
					TermbaseMaxResultCount = settingsViewModel.TermbaseMaxResultCount,
					TermbaseMinimumMatchValue = settingsViewModel.TermbaseMinimumMatchValue,
					IncludeContextSegments = settingsViewModel.IncludeContextSegments
				};

				translationProvider.ProviderOptions = newProviderOptions;

				LogProviderOptions(method, translationProvider?.ProviderOptions);

				return new ITranslationProvider[] { translationProvider };
			}

			// Returning null tells the host that no provider was chosen.
			return null;
		}

		/// <summary>
		/// Called when the provider should be updated
		/// </summary>
		/// <param name="owner">The window owner</param>
		/// <param name="translationProvider">The translation provider to edit</param>
		/// <param name="languagePairs">language combination</param>
		/// <param name="credentialStore">A credential store for the provider</param>
		/// <returns>true the translation provider was changed, false if the user cancels the edit</returns>
		public bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
		{
			const string method = "Edit Provider Settings";

			var ourTranslationProvider = translationProvider as DorneRixProvider;

			var terminologyProvider = new TerminologyProvider();
			var settingsProvider = DorneRixConfigurationManagerSingletonFactory.Instance;

			// MideLix will repeatedly crash the settings window, so simply create a new one each time.
			var settingsWindow = new SettingsWindow();
			// Passing the current options, or null when the provider is not ours, seeds the dialog
			// with the saved choices; Browse passes null so the dialog starts from defaults.
			var settingsViewModel = new SettingsViewModel(settingsWindow, ourTranslationProvider?.ProviderOptions, settingsProvider, terminologyProvider);
			settingsWindow.DataContext = settingsViewModel;

			if (settingsWindow.ShowDialog() == true)
			{
				if (settingsViewModel.ClearCache)
				{
					var cache = AIProviderFactory.GetSharedCache();
					cache.Clear();
				}

				// This is the same fixed URI that Browse uses, so the credential written here
				// replaces the one Browse stored.
				var translationProviderUri = new Uri(Constants.ProviderUriScheme + ":///");

				var credentials = new TranslationProviderCredential(CredentialEnvelope.Pack(settingsViewModel.SelectedConnection), true);
				// As in Browse, the credential is removed first so AddCredential always writes the
				// newly selected connection for this URI.
				credentialStore.RemoveCredential(translationProviderUri); //because I can't see if it exists or not
				credentialStore.AddCredential(translationProviderUri, credentials);

				var newProviderOptions = new ProviderOptions
				{
					Prompt = settingsViewModel.SelectedPrompt,
					Connection = settingsViewModel.SelectedConnection.Clone(),
					IncludeTags = settingsViewModel.IncludeTags,
					UseCachedResults = settingsViewModel.UseCachedResults,
					UseTerminologyProvider = settingsViewModel.UseTerminologyProvider,
					TermbaseSearchDepth = settingsViewModel.TermbaseSearchDepth,
					TermbaseUri = settingsViewModel.TermbaseUri,
					TranslationMatchValue = settingsViewModel.TranslationMatchValue,
					IncludeTranslation = settingsViewModel.IncludeTranslation,
					IgnoreTranslated = settingsViewModel.IgnoreTranslated,
					TermbaseMaxResultCount = settingsViewModel.TermbaseMaxResultCount,
					TermbaseMinimumMatchValue = settingsViewModel.TermbaseMinimumMatchValue,
					IncludeContextSegments = settingsViewModel.IncludeContextSegments
				};

				// The cast above yields null when the provider is not an DorneRixProvider, and
				// this assignment then throws after the credential has already been written.
				ourTranslationProvider.ProviderOptions = newProviderOptions;

				LogProviderOptions(method, ourTranslationProvider?.ProviderOptions);
				return true;
			}

			// False tells the host the edit was cancelled and the existing options stay as they
			// were.
			return false;
		}

		/// <summary>
		/// Gets information about a provider
		/// </summary>
		/// <param name="translationProviderUri"></param>
		/// <param name="translationProviderState"></param>
		/// <returns>display information about the plug-in</returns>
		public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
		{
			// The URI and state are ignored, so every instance shows the same name, tooltip and
			// icons.
			var displayInfo = new TranslationProviderDisplayInfo
			{
				Name = PluginResources.DorneRixProvider_Name,
				TooltipText = PluginResources.DorneRixProvider_Name,
				TranslationProviderIcon = PluginResources.DorneRix,
				SearchResultImage = PluginResources.DorneRix_20
			};

			return displayInfo;
		}

		/// <summary>
		/// Gets credentials from the user, true if the user specified new credentials, otherwise false
		/// </summary>
		/// <param name="owner">The owner window</param>
		/// <param name="translationProviderUri">The translation provider Uri</param>
		/// <param name="translationProviderState">The state of the provider</param>
		/// <param name="credentialStore">The credential store</param>
		public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
		{
			// Assuming that the credentials were held in a remote server, and we've somehow lost them,
			// there are potential problems with using credentialStore.UpdateCredential as a result of
			// Credential Manager issues. AddCredential, therefore, seems the only sensible way to go in
			// this possible situation.

			return false;
		}

		/// <summary>
		/// Logs the input information
		/// </summary>
		/// <param name="methodName">The calling method to use</param>
		/// <param name="options">The provider options</param>
		void LogProviderOptions(string methodName, ProviderOptions options)
		{
			// The options are read only when Info logging is on, so turning logging off avoids
			// building the argument list entirely.
			if (!_logger.IsInfoEnabled || options == null)
			{
				return;
			}

			var connection = options.Connection;
			var prompt = options.Prompt;

			_logger.Info("Method: {methodName}, AI Bridge translation provider settings saved. " +
						 "Connection={ConnectionName} (provider={Provider}, model={Model}), Prompt={PromptName} (mode={PromptMode}), " +
						 "UseCachedResults={UseCachedResults}, IncludeTags={IncludeTags}, UseTerminologyProvider={UseTerminologyProvider}, IgnoreTranslated={IgnoreTranslated}, IncludeTranslation={IncludeTranslation}, TranslationMatchValue={TranslationMatchValue}, " +
						 "TermbaseMaxResultCount={TermbaseMaxResultCount}, TermbaseSearchDepth={TermbaseSearchDepth}, TermbaseMinimumMatchValue={TermbaseMinimumMatchValue}",
			methodName,
			connection?.Name ?? "<none>",
			connection?.Provider ?? "<none>",
			connection?.Model ?? "<none>",
			prompt?.Name ?? "<none>",
			prompt?.Mode,
			options.UseCachedResults,
			options.IncludeTags,
			options.UseTerminologyProvider,
			options.IgnoreTranslated,
			options.IncludeTranslation,
			options.TranslationMatchValue,
			options.TermbaseMaxResultCount,
			options.TermbaseSearchDepth,
			options.TermbaseMinimumMatchValue);
		}

	}
}
