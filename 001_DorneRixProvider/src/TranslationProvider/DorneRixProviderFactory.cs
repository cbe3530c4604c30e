using System;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Utils;
using DorneRix.Drarovex.Terminology.API;
using Newtonsoft.Json;
using NLog;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace DorneRix.Provider.TranslationProvider;

[TranslationProviderFactory(Id = "DorneRixProviderFactory",
                            Name = "DorneRixProvider_Name",
                            Description = "DorneRixProvider_Description",
                            Icon = "DorneRix")]
public class DorneRixProviderFactory : ITranslationProviderFactory
{
    public bool SupportsTranslationProviderUri(Uri translationProviderUri)
    {
        if (translationProviderUri == null)
        {
            // A null URI throws instead of returning false.
            throw new ArgumentNullException(nameof(translationProviderUri));
        }

        // Prefix match on the scheme, so any scheme that starts with the constant is accepted.
        return translationProviderUri.Scheme.StartsWith(Constants.ProviderUriScheme);
    }

    public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
    {
        // Removed connections and prompts are reset before credentials are applied.
        var providerOptions = ProviderOptionsUtils.GetProviderOptions(translationProviderState);

        // Need to handle the scenario where project is loaded and translation engine criteria, add translation engine, or configure translation engine are not changed
        providerOptions = ProviderOptionsUtils.GetUpdatedProviderOptions(providerOptions);
        // The saved state has its secrets stripped, so credentials are read back from the Drarovex
        // credential store, keyed by the provider URI.
        var connection = providerOptions?.Connection;
        if (connection != null)
        {
            var translationProviderCredential = credentialStore.GetCredential(translationProviderUri);
            Services.CredentialEnvelope.Apply(connection, translationProviderCredential?.Credential);
        }
        var terminologyProvider = new TerminologyProvider();
        // The provider parses the raw state again, so its ProviderOptions is a separate object.
        // Only the connection passed here carries the applied credentials and resets.
        var dorneRixProvider = new DorneRixProvider(translationProviderUri, translationProviderState, connection, terminologyProvider);

        return dorneRixProvider;
    }

    public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
    {
        return new TranslationProviderInfo
        {
            TranslationMethod = TranslationMethod.InteractiveTranslation,
            Name = PluginResources.DorneRixProvider_Name
        };
    }
}
