/*
 * Builds first-run defaults: a configuration holding one blank connection, and provider settings
 * whose prompts come from a JSON resource embedded in the assembly. Prompt loading goes through
 * the injected resource reader and falls back to an empty list on any read or parse failure.
 */
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DorneRix.Provider.Services
{
    public class DefaultConfigurationFactory : IDefaultConfigurationFactory
    {
        private readonly EmbeddedResourceReader _resourceReader;

        public DefaultConfigurationFactory(EmbeddedResourceReader resourceReader)
        {
            _resourceReader = resourceReader;
        }

        public AIConfiguration CreateDefaultConfiguration()
        {
            var defaultConnection = new ModelConnection();
            return new AIConfiguration
            {
                Connections = new List<ModelConnection> { defaultConnection }
            };
        }

        public AIProviderSettings CreateDefaultProviderSettings()
        {
            var prompts = GetDefaultPromptsFromResource();

            foreach (var prompt in prompts)
            {
                // Every prompt gets a fresh GUID here, replacing even ids the resource or the
                // loader already set, so each created settings object carries ids of its own.
                prompt.Id = System.Guid.NewGuid().ToString();
            }

            return new AIProviderSettings
            {
                Prompts = prompts
            };
        }

        public List<ModelPrompt> GetDefaultPromptsFromResource()
        {
            try
            {
                var resourceName = "DorneRix.Provider.DefaultPrompts.json";
                var defaultPromptsJson = _resourceReader.ReadResourceAsString(resourceName);
                var either = JsonConvert.DeserializeObject<AIProviderSettings>(defaultPromptsJson);

                foreach (var prompt in either.Prompts)
                {
                    if (string.IsNullOrEmpty(prompt.Id))
                    {
                        prompt.Id = System.Guid.NewGuid().ToString();
                    }
                }

                return either?.Prompts ?? new List<ModelPrompt>();
            }
            catch
            {
                return new List<ModelPrompt>();
            }
        }
    }
}
