/*
 * Runs the provider API end to end against one AiServer process, which ServerFixture shares across
 * the whole class. Tests build ModelConnection values pointing at that server, map them with
 * ProviderConfigMapper and create providers with AIProviderFactory. They check translation and
 * caching, model and engine listing, and token checks for the cloud transport. WindowTranslator
 * plugs into BatchSession to show how a refused batch window is split into smaller ones. Each test
 * instance gets its own temp folder for the cache, removed on dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Batching;
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.API.Implementations.DrarovexCloud;
using DorneRix.Provider.API.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DorneRix.Provider.API.Tests
{
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// --max-segments 2 makes the server refuse any request with more than two segments, which
        /// the batch test depends on. The models are given as model-b,model-a, so the model list
        /// test shows they come back sorted.
        /// </summary>
        public StandInServer Server { get; } = new StandInServer("--max-segments 2 --models model-b,model-a --engines en-US:de-DE,en-US:fr-FR");

        public void Dispose() => Server.Dispose();
    }

    /// <summary>The provider API's calls against the stand-in AI server.</summary>
    public class StandInServerTests : IClassFixture<ServerFixture>, IDisposable
    {
        private readonly string _url;
        /// <summary>
        /// The folder is unique per instance. Only tests that open a cache create it, hence the
        /// existence check on dispose.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "serverTests_" + Guid.NewGuid().ToString("N"));

        public StandInServerTests(ServerFixture fixture)
        {
            _url = fixture.Server.BaseUrl;
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The endpoint is the server's /v1 path. The same connection serves the chat, batch and
        /// model list tests.
        /// </summary>
        private ModelConnection OpenAIConnection() => new ModelConnection
        {
            Provider = "openai", Endpoint = _url + "/v1", Model = "model-a", ApiKey = "test-key",
            ParameterValues = new Dictionary<string, object> { ["temperature"] = 0.3 }
        };

        /// <summary>
        /// The bearer token travels in ApiKey. The drarovex extra parameters point the public API
        /// and the generative translation call at the local server. engineMap is a JSON array
        /// mapping en to de onto engine-generative and a translation profile id.
        /// </summary>
        private ModelConnection DrarovexConnection(string token) => new ModelConnection
        {
            Provider = "drarovex-cloud",
            ApiKey = token,
            ExtraParameters = new Dictionary<string, object>
            {
                ["drarovex.tenantId"] = "tenant-1",
                ["drarovex.publicApiBaseUrl"] = _url + "/public-api/v1/",
                ["drarovex.generativeTranslationUrl"] = _url + "/lc-api/generative-translation/v1/translate",
                ["drarovex.engineMap"] = "[{\"sourceLanguage\":\"en\",\"targetLanguage\":\"de\",\"engineId\":\"engine-generative\",\"translationProfileId\":\"profile-en-US-de-DE\"}]"
            }
        };

        /// <summary>
        /// Builds an unsigned JWT with only an exp claim, so the expiry is all the provider can
        /// check. Each part is base64url: standard base64 with padding removed, + turned into - and
        /// / turned into _. The signature is fixed text.
        /// </summary>
        private static string Jwt(DateTimeOffset expires)
        {
            string Part(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return Part("{\"alg\":\"none\"}") + "." + Part("{\"exp\":" + expires.ToUnixTimeSeconds() + "}") + ".sig";
        }

        /// <summary>
        /// The user instructions embed the source after a [SOURCE] marker. The output contract asks
        /// for JSON in the given schema, which FirstUnit later parses.
        /// </summary>
        private static TranslateRequest SingleRequest(string sourceXml, OutputSchema schema) => new TranslateRequest
        {
            SourceLanguage = "en-US",
            TargetLanguage = "de-DE",
            SourceContent = sourceXml,
            SystemInstructions = "You are a Translation Assistant.",
            UserInstructions = "Translate the [SOURCE] from en-US to de-DE.\n\n[SOURCE]\n" + sourceXml,
            OutputContract = new OutputContract { OutputFormat = OutputFormat.Json, Mode = TranslationRequestMode.Translate, OutputSchema = schema }
        };

        /// <summary>
        /// Requires exactly one translation string, parses it as a JSON object and returns the
        /// first entry of its TransUnits array.
        /// </summary>
        private static JToken FirstUnit(AIResponse response) => JObject.Parse(Assert.Single(response.Translations))["TransUnits"][0];

        [Fact]
        public async Task TranslatesThroughTheChatEndpointAndCachesTheAnswer()
        {
            var (descriptor, config) = ProviderConfigMapper.Map(OpenAIConnection());
            var request = SingleRequest("<b>Hello</b> world", BuiltInSchemas.DrarovexTranslationSchema());

            using (var cache = new SqliteTranslationCache(Path.Combine(_folder, "cache.sqlite")))
            using (var provider = AIProviderFactory.Create(descriptor, config, cache))
            {
                // A fresh cache has no entry for the request, so the call below has to reach the
                // server. Afterwards the cached item holds the same translations as the response.
                Assert.Null(provider.GetCacheItem(request));

                var response = await provider.TranslateAsync(request);

                // The server returns the source, inline tags included, as the translation.
                Assert.Equal("<b>Hello</b> world", (string)FirstUnit(response)["Translation"]);
                Assert.Equal("stop", response.FinishReason);
                Assert.Equal(response.Translations, provider.GetCacheItem(request).Translations);
            }
        }

        [Fact]
        public async Task ABatchWindowTheServerRefusesStepsDownToSmallerWindows()
        {
            var translator = new WindowTranslator(OpenAIConnection(), new[] { "<1>One</1>", "Two", "Three", "Four", "Five" });
            // The server refuses the five-unit window because it exceeds two segments. The session
            // retries the same units in windows of two, giving windows 0,1 and 2,3, then a
            // one-unit window for unit 4.
            var session = new BatchSession { WindowSizes = new[] { 5, 2 } };

            await session.RunBatchAsync(new[] { 0, 1, 2, 3, 4 }, true, translator);

            Assert.Equal(new[] { "window 0,1,2,3,4", "window 0,1", "window 2,3", "window 4" }, translator.Calls);
            // Every target equals its source, and Calls holds no single entries, so no unit fell
            // back to one-by-one translation.
            Assert.Equal(translator.Sources, translator.Targets);
            // The context given with the last window has exactly four entries. Its third and
            // fourth carry the translations already committed for units 2 and 3.
            Assert.Equal(new[] { "Three", "Four" }, translator.LastContext.Skip(2).Select(c => c.TargetXml));
        }

        [Fact]
        public async Task ListsTheModelsOfTheEndpoint()
        {
            // FromDynamicEndpoint has to be true, so the list came from the server. The server
            // named model-b first, yet the result is sorted.
            var result = await new StaticModelCatalogService().ListModelsAsync(OpenAIConnection());

            Assert.True(result.FromDynamicEndpoint, result.Message);
            Assert.Equal(new[] { "model-a", "model-b" }, result.Models);
        }

        [Fact]
        public async Task ListsOnlyTheGenerativeEnginePairs()
        {
            // The token stays valid for an hour. Every listed pair reports engine-generative and
            // HasTM, and the en to de engineMap entry supplies the first pair's profile id.
            var result = await new DrarovexEngineCatalogService().ListEnginesAsync(DrarovexConnection(Jwt(DateTimeOffset.UtcNow.AddHours(1))));

            Assert.True(result.Success, result.Message);
            Assert.Equal(new[] { "en-US>de-DE", "en-US>fr-FR" }, result.Engines.Select(e => e.SourceLanguage + ">" + e.TargetLanguage));
            Assert.All(result.Engines, e => Assert.Equal("engine-generative", e.EngineId));
            Assert.All(result.Engines, e => Assert.True(e.HasTM));
            Assert.Equal("profile-en-US-de-DE", result.Engines[0].TranslationProfileId);
        }

        [Fact]
        public async Task DrarovexCloudTranslatesWithAFreshTokenAndRefusesAnExpiredOne()
        {
            var request = SingleRequest("Hello", BuiltInSchemas.DrarovexCloudTranslationSchema());
            // en-GB still resolves through the en to de engineMap entry, so the map is matched by
            // base language rather than full locale.
            request.SourceLanguage = "en-GB";

            var (descriptor, config) = ProviderConfigMapper.Map(DrarovexConnection(Jwt(DateTimeOffset.UtcNow.AddHours(1))));
            using (var provider = AIProviderFactory.Create(descriptor, config))
            {
                var response = await provider.TranslateAsync(request);
                Assert.Equal("Hello", (string)FirstUnit(response)["Translation"]);
                Assert.Empty(FirstUnit(response)["Terms"]);
                // The response metadata reports which translation profile served the request.
                Assert.Equal("profile-en-US-de-DE", response.Metadata["translationProfileId"]);
            }

            // Both tokens are refused: one already expired, the other expiring in 30 seconds. A
            // token has to hold more remaining lifetime than that to be used.
            foreach (var stale in new[] { Jwt(DateTimeOffset.UtcNow.AddSeconds(-5)), Jwt(DateTimeOffset.UtcNow.AddSeconds(30)) })
            {
                (descriptor, config) = ProviderConfigMapper.Map(DrarovexConnection(stale));
                using (var provider = AIProviderFactory.Create(descriptor, config))
                {
                    var error = await Assert.ThrowsAsync<InvalidOperationException>(() => provider.TranslateAsync(request));
                    Assert.Contains("session is not usable", error.Message);
                }
            }
        }

        /// <summary>Sends windows the way the plug-in's language direction does: "id|#|xml|##|" content, [SEGMENTS], batch schema.</summary>
        private sealed class WindowTranslator : IBatchTranslator
        {
            private readonly ModelConnection _connection;

            public WindowTranslator(ModelConnection connection, string[] sources)
            {
                _connection = connection;
                Sources = sources;
                Targets = new string[sources.Length];
            }

            public string[] Sources { get; }

            public string[] Targets { get; }

            public List<string> Calls { get; } = new List<string>();

            public IReadOnlyList<BatchContextSegment> LastContext { get; private set; }

            /// <summary>
            /// Numbers the window's units 1, 2 and so on as ids, builds the content and a
            /// [SEGMENTS] prompt from them, and sends one request through a fresh provider. The
            /// returned TransUnits are parsed back. For window 0,1 the content is
            /// 1|#|&lt;1&gt;One&lt;/1&gt;|##|2|#|Two|##|. Any exception, such as the server
            /// refusing an oversized window, becomes a hard failure, and BatchSession then steps
            /// down to its next window size.
            /// </summary>
            public async Task<BatchWindowResult> TranslateWindowAsync(IReadOnlyList<int> unitIndices, IReadOnlyList<BatchContextSegment> context)
            {
                Calls.Add("window " + string.Join(",", unitIndices));
                LastContext = context;
                // Ids restart at 1 in every window, so the dictionary maps them to this window's
                // sources only.
                var requested = unitIndices.Select((u, i) => new BatchWindowItem(u, (i + 1).ToString())).ToList();
                var sources = requested.ToDictionary(r => r.Id, r => Sources[r.UnitIndex]);
                var request = new TranslateRequest
                {
                    SourceContent = string.Concat(requested.Select(r => r.Id + "|#|" + sources[r.Id] + "|##|")),
                    UserInstructions = "[SEGMENTS]\n" + string.Concat(requested.Select(r => "=== id: " + r.Id + " ===\n" + sources[r.Id] + "\n")),
                    OutputContract = new OutputContract { OutputFormat = OutputFormat.Json, OutputSchema = BuiltInSchemas.DrarovexBatchTranslationSchema() }
                };
                try
                {
                    var (descriptor, config) = ProviderConfigMapper.Map(_connection);
                    AIResponse response;
                    using (var provider = AIProviderFactory.Create(descriptor, config))
                    {
                        response = await provider.TranslateAsync(request);
                    }
                    var units = JObject.Parse(response.Translations[0])["TransUnits"].ToObject<List<BatchUnit>>();
                    return BatchWindowResult.Translated(requested, units, sources);
                }
                catch (Exception)
                {
                    return BatchWindowResult.HardFailure();
                }
            }

            /// <summary>
            /// The session calls this for each unit it accepts from a window, and the test compares
            /// Targets with Sources afterwards.
            /// </summary>
            public void CommitWindowUnit(int unitIndex, string translation) => Targets[unitIndex] = translation;

            /// <summary>
            /// Only records the call and translates nothing, so any fallback to single units would
            /// show in Calls and leave that target null.
            /// </summary>
            public Task TranslateSingleAsync(int unitIndex, IReadOnlyList<BatchContextSegment> context)
            {
                Calls.Add("single " + unitIndex);
                return Task.CompletedTask;
            }

            public string GetCarrySource(int unitIndex) => Sources[unitIndex];
        }
    }
}
