/*
 * Tests how ProviderConfigMapper turns a ModelConnection into a provider descriptor and a runtime
 * config. One case splits an Azure OpenAI endpoint URL into base URL and deployment. The other
 * shows parameter values being filtered by whether the model counts as a reasoning model, either
 * by its name or by the explicit flag.
 */
using System.Collections.Generic;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.API.Models;
using Xunit;

namespace DorneRix.Provider.API.Tests
{
    public class ProviderConfigMapperTests
    {
        [Fact]
        public void AnAzureEndpointIsSplitIntoHostAndDeployment()
        {
            // The full chat-completions URL is given. The mapper keeps scheme, host and port as
            // BaseUrl and takes the segment after deployments as the deployment name, dropping the
            // rest of the path and the api-version query.
            var (descriptor, config) = ProviderConfigMapper.Map(new ModelConnection
            {
                Provider = "Azure OpenAI",
                Endpoint = "https://contoso.openai.azure.com:8443/openai/deployments/gpt-4o-prod/chat/completions?api-version=2024-10-21",
                Model = "gpt-4o",
                ApiKey = "key"
            });

            Assert.Equal("azure-openai", descriptor.Id);
            Assert.Equal(Transport.AzureOpenAI, descriptor.Transport);
            Assert.Equal("https://contoso.openai.azure.com:8443", config.BaseUrl);
            Assert.Equal("gpt-4o-prod", config.Deployment);
            Assert.Equal(AuthScheme.ApiKeyHeader, config.AuthScheme);
            Assert.Equal("key", config.Credentials);
        }

        [Fact]
        public void AReasoningModelKeepsOnlyTheParametersItAccepts()
        {
            // Each call builds a fresh connection, so one Map call cannot affect the next. The
            // unknown key and the null top_p are expected to vanish in every case below.
            ModelConnection Connection(string model) => new ModelConnection
            {
                Provider = "OpenAI",
                Model = model,
                ParameterValues = new Dictionary<string, object> { ["temperature"] = 0.2, ["max_tokens"] = 500L, ["unknown"] = 1, ["top_p"] = null },
                ExtraParameters = new Dictionary<string, object> { ["user"] = "tests" }
            };

            // o3-mini is treated as a reasoning model, so only max_tokens survives.
            // ExtraParameters pass through as given.
            var reasoning = ProviderConfigMapper.Map(Connection("o3-mini")).Config;
            Assert.Equal(new[] { "max_tokens" }, reasoning.ParameterValues.Keys);
            Assert.Equal("tests", reasoning.ExtraParameters["user"]);

            var chat = ProviderConfigMapper.Map(Connection("gpt-4.1")).Config;
            Assert.Equal(new[] { "temperature", "max_tokens" }, chat.ParameterValues.Keys);

            // Setting IsReasoningModel by hand applies the same reasoning filter to gpt-4.1.
            var forced = Connection("gpt-4.1");
            forced.IsReasoningModel = true;
            Assert.Equal(new[] { "max_tokens" }, ProviderConfigMapper.Map(forced).Config.ParameterValues.Keys);
        }
    }
}
