/*
 * Tests the plug-in's settings view models without opening any window. It covers the prompt and
 * connection editors, the IsEmpty and Filtered helpers, and the provider manager. Dialog records
 * the DialogResult a view model sets, and TempPaths gives each test its own files. The class-level
 * AiServerFixture supplies a local endpoint for listing models and testing connections. Async
 * commands are awaited through AsyncCommandHandler.ExecuteAsync, so their results are in place
 * before the assertions.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Commands;
using DorneRix.Provider.Extensions;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Services;
using DorneRix.Provider.TranslationProvider.ViewModel;
using Garletor.LanguageCloud.IdentityApi;
using Xunit;

namespace DorneRix.Provider.Tests
{
    /// <summary>The settings windows' view models that name no WPF type (the windows themselves do not run here).</summary>
    public class ViewModelTests : IClassFixture<AiServerFixture>, System.IDisposable
    {
        private readonly AiServerFixture _server;
        private readonly TempPaths _paths = new TempPaths();
        /// <summary>
        /// SaveCommand sets this object's DialogResult, which the connection editor test reads.
        /// </summary>
        private readonly Dialog _dialog = new Dialog();

        public ViewModelTests(AiServerFixture server)
        {
            _server = server;
        }

        public void Dispose() => _paths.Dispose();

        /// <summary>
        /// Holds only DialogResult, so a test can see whether a command closed the dialog with
        /// success.
        /// </summary>
        private sealed class Dialog : IDialogWindow
        {
            public bool? DialogResult { get; set; }
        }

        [Fact]
        public void PromptEditorRejectsANameInUseExceptItsOwn()
        {
            var existing = new ModelPrompt { Name = "Legal", SystemText = "s", Text = "t" };
            var prompts = new List<ModelPrompt> { existing, new ModelPrompt { Name = "Marketing" } };

            // With null as the edited prompt, the name Legal clashes with the existing entry.
            var add = new AppendPromptViewModel(null, prompts, false, false) { Name = "Legal", SystemText = "s", Text = "t" };
            Assert.False(add.IsValid);
            Assert.Equal("A prompt with this name already exists.", add.ValidationMessage);

            // Editing existing keeps its own name Legal valid. Renaming it to Marketing clashes
            // with the other prompt, while Legal 2 does not.
            var edit = new AppendPromptViewModel(existing, prompts, false, true);
            Assert.True(edit.IsValid);
            edit.Name = "Marketing";
            Assert.False(edit.IsValid);
            edit.Name = "Legal 2";
            Assert.True(edit.IsValid);
        }

        [Fact]
        public void PlaceholdersCountAsEmptyAndTheSearchFiltersTheList()
        {
            // A connection with nothing set is empty, and a name alone makes it non-empty. A
            // prompt holding only an Id still counts as empty.
            Assert.True(new ModelConnection().IsEmpty());
            Assert.False(new ModelConnection { Name = "A" }.IsEmpty());
            Assert.True(new ModelPrompt { Id = "only-an-id" }.IsEmpty());

            var prompts = new ObservableCollection<ModelPrompt> { new ModelPrompt { Name = "Legal" }, new ModelPrompt { Name = "Other", Text = "legal terms" }, new ModelPrompt { Name = "Chat" } };
            // Without a query the list itself, which the settings move and reorder in place.
            Assert.Same(prompts, prompts.Filtered(""));
            // Matching ignores case and checks the text as well as the name. Other matches through
            // its text legal terms, and Chat matches nothing.
            Assert.Equal(new[] { "Legal", "Other" }, prompts.Filtered("LEGAL").Select(p => p.Name).ToArray());
        }

        [Fact]
        public void ConnectionEditorValidatesItsEntriesAndBuildsTheConnection()
        {
            var connections = new ObservableCollection<ModelConnection> { new ModelConnection { Name = "Taken" } };
            var edited = new ModelConnection
            {
                Name = "Azure",
                Provider = "azure-openai",
                AuthScheme = AuthScheme.AzureActiveDirectory,
                Model = "deployment",
                ParameterValues = new Dictionary<string, object> { ["temperature"] = 0.5 },
                ExtraParameters = new Dictionary<string, object> { ["tenant_id"] = "t", ["client_secret"] = "old", ["custom"] = "kept" }
            };
            connections.Add(edited);
            // The edited connection is itself in the list, so its own name Azure is not counted as
            // taken.
            var vm = new AppendModelViewModel(_dialog, edited, connections, true);

            // The credential fields come from ExtraParameters, which lack client_id, so client_id
            // is the first entry validation asks for.
            Assert.Equal("Enter Client ID.", vm.ValidationMessage);
            vm.CredentialFields.Single(f => f.Name == "client_id").Value = "c";
            vm.CredentialFields.Single(f => f.Name == "client_secret").Value = "new";
            Assert.True(vm.IsValid);
            vm.Name = "Taken";
            Assert.Equal("A connection with this name already exists.", vm.ValidationMessage);
            vm.Name = "Azure";
            // A parameter value that does not parse as a number is refused with a message naming
            // the parameter.
            vm.Parameters.Single(p => p.Name == "temperature").Value = "warm";
            Assert.Equal("Enter a number value for temperature.", vm.ValidationMessage);
            vm.Parameters.Single(p => p.Name == "temperature").Value = "0.2";

            // Switching to openai replaces the Azure credential fields with an API key
            // requirement, which fails until ApiKey is set.
            vm.SelectedProvider = vm.Providers.Single(p => p.Id == "openai");
            Assert.Equal("Enter the API key.", vm.ValidationMessage);
            vm.ApiKey = "key";
            // With every entry valid, SaveCommand closes the dialog with DialogResult true.
            vm.SaveCommand.Execute(null);
            Assert.True(_dialog.DialogResult);

            // The text 0.2 entered earlier is collected as the double 0.2.
            Assert.Equal(0.2, vm.CollectParameterValues()["temperature"]);
            // The Azure credential fields go with the Azure scheme; other extra parameters stay.
            Assert.Equal(new[] { "custom" }, vm.BuildExtraParametersForConnection().Keys.ToArray());
        }

        [Fact]
        public async Task ConnectionEditorListsTheModelsAndTestsTheConnection()
        {
            // The local server lists model-b before model-a, yet the view model ends up with them
            // sorted.
            var vm = new AppendModelViewModel(_dialog, new ModelConnection { Provider = "openai", Endpoint = _server.Endpoint, Model = "model-a", ApiKey = "key" },
                new ObservableCollection<ModelConnection>(), false);

            await ((AsyncCommandHandler)vm.LoadModelsCommand).ExecuteAsync(null);
            Assert.Equal(new[] { "model-a", "model-b" }, vm.Models.ToArray());

            await ((AsyncCommandHandler)vm.TestConnectionCommand).ExecuteAsync(null);
            Assert.Equal(PluginResources.Message_Connection_Successful, vm.ConnectionTestMessage);

            // Nothing listens on loopback port 1, so the test fails. The message starts with the
            // failure text and may carry details after it.
            vm.Endpoint = "http://127.0.0.1:1/v1";
            await ((AsyncCommandHandler)vm.TestConnectionCommand).ExecuteAsync(null);
            Assert.StartsWith(PluginResources.Message_Connection_Failed, vm.ConnectionTestMessage);
        }

        [Fact]
        public async Task DrarovexCloudConnectionTestPassesWithTheSignedInSessionOnly()
        {
            // The connection has no ApiKey, and only the generative translation URL is redirected
            // to the local server. The token and tenant come from the identity API instance set
            // below.
            var extra = new Dictionary<string, object> { ["drarovex.generativeTranslationUrl"] = _server.Endpoint.Replace("/v1", "/translate") };
            var vm = new AppendModelViewModel(_dialog, new ModelConnection { Provider = "drarovex-cloud", ExtraParameters = extra }, new ObservableCollection<ModelConnection>(), false);
            var test = (AsyncCommandHandler)vm.TestConnectionCommand;

            // A signed-in session: a bearer JWT expiring in 2100 and a tenant.
            LanguageCloudIdentityApi.Instance = new LanguageCloudIdentityApi { AccessToken = "eyJhbGciOiJub25lIn0.eyJleHAiOjQxMDI0NDQ4MDB9.sig", ActiveTenantId = "tenant-1" };
            await test.ExecuteAsync(null);
            Assert.Equal(PluginResources.Message_Connection_Successful, vm.ConnectionTestMessage);

            // A new identity instance carries no token or tenant, so the same test now fails.
            LanguageCloudIdentityApi.Instance = new LanguageCloudIdentityApi();
            await test.ExecuteAsync(null);
            Assert.StartsWith(PluginResources.Message_Connection_Failed, vm.ConnectionTestMessage);
        }

        [Fact]
        public void ManageProvidersSavesDeletesAndResetsProviderFiles()
        {
            var manager = new DorneRixConfigurationManager(_paths, new FileStorageService(), new DefaultConfigurationFactory(new EmbeddedResourceReader()));
            manager.Load();
            // The manager is loaded first, so the built-in provider files exist before the view
            // model lists them.
            var vm = new ManageProvidersViewModel(_dialog, manager);

            vm.AddCommand.Execute(null);
            vm.ProviderId = "my-llm";
            // Add produced a template with an empty id and displayName, which the test fills in by
            // text replacement before saving.
            vm.Json = vm.Json.Replace("\"id\": \"\"", "\"id\": \"my-llm\"").Replace("\"displayName\": \"\"", "\"displayName\": \"My LLM\"");
            vm.SaveCommand.Execute(null);
            // Saving selects the new id and registers it for Resolve. A custom provider is not
            // flagged as built-in.
            Assert.Equal("my-llm", vm.SelectedProviderId);
            Assert.Equal("My LLM", API.Implementations.BuiltInDescriptors.Resolve("my-llm")?.DisplayName);
            Assert.False(vm.IsBuiltIn);

            vm.SelectedProviderId = "openai";
            var packaged = vm.Json;
            // Saving an edited built-in rewrites its file in the providers folder. Reset then
            // restores the packaged JSON text exactly.
            vm.Json = packaged.Replace("\"OpenAI\"", "\"Edited\"");
            vm.SaveCommand.Execute(null);
            Assert.Contains("Edited", File.ReadAllText(Path.Combine(_paths.ProvidersFolderPath, "openai.json")));
            Assert.True(vm.IsBuiltIn);
            vm.ResetCommand.Execute(null);
            Assert.Equal(packaged, vm.Json);

            vm.SelectedProviderId = "my-llm";
            // Deleting the custom provider drops it from ProviderIds, while the built-ins remain.
            vm.DeleteCommand.Execute(null);
            Assert.DoesNotContain("my-llm", vm.ProviderIds);
            Assert.Contains("openai", vm.ProviderIds);
        }
    }
}
