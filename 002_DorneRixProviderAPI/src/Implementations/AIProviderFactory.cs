using System;
using System.IO;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Implementations.DrarovexCloud;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>Creates the provider for a descriptor's transport, and holds the shared response cache.</summary>
    public static class AIProviderFactory
    {
        private static readonly Lazy<SqliteTranslationCache> SharedCache = new Lazy<SqliteTranslationCache>(
            () => new SqliteTranslationCache(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "DorneRix", "Cache", "TranslationCache.sqlite")));

        /// <summary>The one SQLite cache of this process, under the user's local application data.</summary>
        public static ITranslationCache GetSharedCache()
        {
            return SharedCache.Value;
        }

        /// <summary>
        /// OpenAI-compatible and Azure OpenAI transports go through <see cref="OpenAIChatProvider"/>,
        /// the Anthropic Messages API through <see cref="HttpProviderClient"/>, Drarovex Cloud through
        /// <see cref="DrarovexCloudProvider"/> (which caches nothing). A null cache disables caching.
        /// </summary>
        public static IAIProvider Create(ProviderDescriptor descriptor, ProviderConfig config, ITranslationCache cache = null)
        {
            if (descriptor == null) throw new ArgumentNullException(nameof(descriptor));
            if (config == null) throw new ArgumentNullException(nameof(config));

            switch (descriptor.Transport)
            {
                case Transport.DrarovexCloud:
                    return new DrarovexCloudProvider(descriptor, config);
                case Transport.AnthropicMessages:
                    return new HttpProviderClient(descriptor, config) { Cache = cache };
                case Transport.Cli:
                    throw new NotSupportedException($"Provider '{descriptor.Id}' runs through a command-line tool, not through the provider API.");
                default:
                    return new OpenAIChatProvider(descriptor, config) { Cache = cache };
            }
        }
    }
}
