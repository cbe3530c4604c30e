/*
 * Tests DorneRixConfigurationManager over a TempPaths folder, along with the CredentialEnvelope
 * helpers. Load builds a fresh manager on the same paths each time, so a second Load reads back
 * what the first one saved. The tests check that saving keeps one selected connection, and that
 * provider files can be saved, deleted and reset. They also check that a deleted built-in stays
 * gone across loads. The envelope test shows which connection fields count as secrets, how they
 * are stripped and restored, and that a raw string is taken as a bare API key.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Services;
using Xunit;

namespace DorneRix.Provider.Tests
{
    /// <summary>The configuration store (connections, prompts, provider files) and the credential envelope.</summary>
    public class ConfigurationTests : System.IDisposable
    {
        /// <summary>
        /// Each test instance gets its own settings folder, deleted on dispose.
        /// </summary>
        private readonly TempPaths _paths = new TempPaths();

        public void Dispose() => _paths.Dispose();

        /// <summary>
        /// The embedded resource reader supplies the defaults for an empty folder, which is why the
        /// first Load already has a selected prompt with text.
        /// </summary>
        private DorneRixConfigurationManager Load()
        {
            var manager = new DorneRixConfigurationManager(_paths, new FileStorageService(), new DefaultConfigurationFactory(new EmbeddedResourceReader()));
            manager.Load();
            return manager;
        }

        [Fact]
        public void SavedConfigurationLoadsBackWithOneSelectedConnection()
        {
            var manager = Load();
            Assert.Contains(manager.AIProviderSettings.Prompts, p => p.Selected && !string.IsNullOrEmpty(p.Text));
            // Both connections are marked selected, but after the save and reload only b, the
            // later one, is still selected.
            manager.Configuration.Connections = new List<ModelConnection>
            {
                new ModelConnection { Id = "a", Name = "A", Selected = true },
                new ModelConnection { Id = "b", Name = "B", Selected = true, ApiKey = "k" }
            };
            manager.Save();

            var loaded = Load();
            Assert.Equal(new[] { "b" }, loaded.Configuration.Connections.Where(c => c.Selected).Select(c => c.Id).ToArray());
            // The ApiKey saved for b comes back from GetConnection after the reload.
            Assert.Equal("k", loaded.GetConnection("b").ApiKey);
            // Exactly one prompt exists before and after the save, and it keeps its id, so the
            // reload reads it from the file.
            Assert.Equal(manager.AIProviderSettings.Prompts.Single().Id, loaded.AIProviderSettings.Prompts.Single().Id);
        }

        [Fact]
        public void ProviderFilesAreSavedDeletedAndResetToTheirPackagedVersion()
        {
            var manager = Load();
            var openai = Path.Combine(_paths.ProvidersFolderPath, "openai.json");
            // The first Load wrote the packaged openai.json into the providers folder. Its text is
            // kept here to compare with after the reset.
            var packaged = File.ReadAllText(openai);

            // SaveProvider returns an empty collection on success and registers the descriptor at
            // once, so Resolve finds it.
            Assert.Empty(manager.SaveProvider("my-llm", "{\"id\":\"my-llm\",\"displayName\":\"My LLM\",\"transport\":\"Direct\",\"defaultBaseUrl\":\"http://127.0.0.1:1/v1\",\"authScheme\":\"BearerApiKey\"}"));
            Assert.Equal("My LLM", BuiltInDescriptors.Resolve("my-llm").DisplayName);

            // A deleted built-in stays deleted on the next load, until it is reset.
            Assert.True(manager.DeleteProvider("openai"));
            Load();
            Assert.False(File.Exists(openai));
            // A custom provider has no packaged version, so reset refuses it.
            Assert.False(manager.ResetProviderToDefault("my-llm"));
            Assert.True(manager.ResetProviderToDefault("openai"));
            Assert.Equal(packaged, File.ReadAllText(openai));

            Assert.True(manager.DeleteProvider("my-llm"));
            // Deleting the custom provider also removes it from BuiltInDescriptors, so Resolve
            // returns null.
            Assert.Null(BuiltInDescriptors.Resolve("my-llm"));
        }

        [Fact]
        public void EnvelopeCarriesTheDeclaredSecretsOnly()
        {
            var connection = new ModelConnection
            {
                Provider = "azure-openai",
                AuthScheme = AuthScheme.AzureActiveDirectory,
                ApiKey = "key",
                ExtraParameters = new Dictionary<string, object> { ["tenant_id"] = "tenant", ["client_secret"] = "secret" }
            };

            // Under AzureActiveDirectory the secrets are ApiKey and client_secret. tenant_id is
            // not a secret, so the envelope leaves it out.
            var envelope = CredentialEnvelope.Pack(connection);
            Assert.DoesNotContain("tenant", envelope);

            var stored = connection.Clone();
            // StripSecrets sets ApiKey to an empty string and removes client_secret, leaving
            // tenant_id in ExtraParameters.
            CredentialEnvelope.StripSecrets(stored);
            Assert.Equal(string.Empty, stored.ApiKey);
            Assert.Equal(new[] { "tenant_id" }, stored.ExtraParameters.Keys.ToArray());

            // Apply puts the packed secrets back onto the stripped connection.
            CredentialEnvelope.Apply(stored, envelope);
            Assert.Equal("key", stored.ApiKey);
            Assert.Equal("secret", stored.ExtraParameters["client_secret"]);

            // An entry stored before the envelope holds the raw key.
            CredentialEnvelope.Apply(stored, "raw-key");
            Assert.Equal("raw-key", stored.ApiKey);
        }
    }
}
