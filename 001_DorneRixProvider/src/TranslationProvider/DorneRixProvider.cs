/*
 * Acts as the host's translation provider. It is built from a URI, a saved JSON state string, a
 * model connection and a TerminologyProvider; it restores ProviderOptions from that state, then
 * overwrites the termbase URI, search depth and minimum match value with values resolved from the
 * currently open project. GetLanguageDirection caches a single DorneRixProviderLanguageDirection
 * and replaces it whenever a different language pair is requested. Each assignment to
 * ProviderOptions calls SerializeState, which writes the options with a secret-stripped copy of
 * the connection and leaves the live connection untouched. The Supports* flags tell the host which
 * features to offer.
 */
using System;
using DorneRix.Provider.API.Models;
using DorneRix.Drarovex.Terminology.API;
using Newtonsoft.Json;
using NLog;
using Garletor.Desktop.IntegrationApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Garletor.ProjectAutomation.FileBased;
using Garletor.ProjectAutomation.Core;

namespace DorneRix.Provider.TranslationProvider;

public class DorneRixProvider : ITranslationProvider
{
    /// <summary>
    /// Backing field for ProviderOptions. It stays null when LoadState gets empty or unparseable
    /// state, and SynchronizeProjectDefaultTermbaseSettings treats null as nothing to synchronize.
    /// </summary>
    private DorneRix.Provider.Model.ProviderOptions _providerOptions;

    private readonly Logger _logger = LogManager.GetCurrentClassLogger();


    public DorneRixProvider(Uri uri, string translationProviderState, ModelConnection connection, TerminologyProvider terminologyProvider)
    {
        Uri = uri;
        Connection = connection;
        TerminologyProvider = terminologyProvider;
        // LoadState must run before the termbase sync, because the sync writes into
        // ProviderOptions and returns early while it is still null.
        LoadState(translationProviderState);

        // Always capture project termbase settings from the current Drarovex project.
        SynchronizeProjectDefaultTermbaseSettings();
    }

    public DorneRix.Provider.Model.ProviderOptions ProviderOptions
    {
        get => _providerOptions;
        // SerializeState runs on each assignment, including the one LoadState makes; the JSON it
        // returns is not kept here.
        set
        {
            _providerOptions = value;
            SerializeState();
        }
    }

    public ModelConnection Connection { get; }

    public TerminologyProvider TerminologyProvider { get; }

    public ITranslationProviderLanguageDirection LanguageDirectionProvider { get; private set; }

    /// <summary>
    /// Returns true for any pair, so no language direction is turned away by this check.
    /// </summary>
    public bool SupportsLanguageDirection(LanguagePair languageDirection)
    {
        return true;
    }

    public ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
    {
        // Compares culture names only. If en-US to de-DE is cached, a second request for en-US to
        // de-DE reuses that instance, while a request for en-US to fr-FR replaces it. The
        // null-conditionals let the first call, when nothing is cached yet, fall through to
        // creation.
        if (LanguageDirectionProvider?.SourceLanguage?.Name == languageDirection.SourceCulture.Name &&
                    LanguageDirectionProvider?.TargetLanguage?.Name == languageDirection.TargetCulture.Name)
        {
            return LanguageDirectionProvider;
        }

        LanguageDirectionProvider = new DorneRixProviderLanguageDirection(this, languageDirection);
        return LanguageDirectionProvider;
    }

    public void RefreshStatusInfo()
    {
    }

    public string SerializeState()
    {
        // When no options are loaded, a new default ProviderOptions is serialized instead of null.
        var originalOptions = _providerOptions ?? new();
        var originalConnection = originalOptions.Connection;

        // Serialize a copy of the connection without secrets and restore the original connection afterwards.
        try
        {
            // Cloning first makes secret stripping act on the copy that gets serialized, not on
            // the connection the provider keeps using.
            originalOptions.Connection = originalConnection?.Clone();
            Services.CredentialEnvelope.StripSecrets(originalOptions.Connection);
            return JsonConvert.SerializeObject(originalOptions);
        }
        finally
        {
            // The finally block runs even when serialization throws, so the options object gets
            // its original connection, with secrets, back.
            originalOptions.Connection = originalConnection;
        }
    }

    public void LoadState(string translationProviderState)
    {
        // Null, empty or whitespace state leaves ProviderOptions as it was, which is null on a
        // newly built provider.
        if (string.IsNullOrWhiteSpace(translationProviderState))
        {
            return;
        }

        try
        {
            // Assigns through the property setter, so a successful load also triggers
            // SerializeState.
            ProviderOptions = JsonConvert.DeserializeObject<DorneRix.Provider.Model.ProviderOptions>(translationProviderState);
        }

        catch (Exception ex)
        {
            // Malformed JSON is logged and swallowed, and the provider keeps its previous options.
            _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(LoadState), ex);
        }
    }

    public ProviderStatusInfo StatusInfo
    {
        get
        {
            // Appends the model in parentheses when one is set; a model "m1" gives the resource
            // name followed by " (m1)".
            var providerName = PluginResources.DorneRixProvider_Name + (Connection == null || string.IsNullOrEmpty(Connection?.Model) ? string.Empty : $" ({Connection.Model})");

            // The first argument is true whatever the connection state is.
            return new ProviderStatusInfo(true, providerName);
        }
    }

    public Uri Uri { get; internal set; }

    public string Name
    {
        get
        {
            // Uses the same rule as StatusInfo, so the two names match.
            var providerName = PluginResources.DorneRixProvider_Name + (Connection == null || string.IsNullOrEmpty(Connection?.Model) ? string.Empty : $" ({Connection.Model})");

            return providerName;
        }
    }

    public bool SupportsTaggedInput => true;

    public bool SupportsScoring => true; // Enable Apply button from Translation Results pane

    public bool SupportsSearchForTranslationUnits => true; // To Enable Search

    public bool SupportsMultipleResults => true;

    public bool SupportsFilters => false;

    public bool SupportsPenalties => true;

    public bool SupportsStructureContext => true; // To Update Preview Translation in the Translation Results pane

    public bool SupportsDocumentSearches => true;

    public bool SupportsUpdate => false;

    public bool SupportsPlaceables => true;

    public bool SupportsTranslation => true;

    public bool SupportsFuzzySearch => true;

    public bool SupportsConcordanceSearch => false;

    public bool SupportsSourceConcordanceSearch => false;

    public bool SupportsTargetConcordanceSearch => false;

    public bool SupportsWordCounts => true;

    public TranslationMethod TranslationMethod => TranslationMethod.MachineTranslation;

    public bool IsReadOnly => true;

    /// <summary>
    /// Copies the default termbase URI, search depth and minimum match value resolved for the
    /// current project into ProviderOptions. The URI is stored as its absolute string, or as null
    /// when none resolves.
    /// </summary>
    private void SynchronizeProjectDefaultTermbaseSettings()
    {
        if (ProviderOptions == null)
        {
            return;
        }

        // Any exception is swallowed, so a failed lookup leaves the settings that were already
        // loaded in place and construction still completes.
        try
        {
            // Any step of this chain may yield null, which leaves project null; it is still passed
            // on to GetDefaultTermbaseUri.
            var project = GarletorMideLix.Application?
                .GetController<ProjectsController>()?
                .CurrentProject;

            var resolvedTermbaseUri = TerminologyProvider.GetDefaultTermbaseUri(
                project,
                out var searchDepth,
                out var minimumMatchValue);

            ProviderOptions.TermbaseUri = resolvedTermbaseUri?.AbsoluteUri;
            ProviderOptions.TermbaseSearchDepth = searchDepth;
            ProviderOptions.TermbaseMinimumMatchValue = minimumMatchValue;
        }
        catch
        {
        }
    }
}
