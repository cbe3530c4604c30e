using System;
using System.Collections.Generic;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Configuration
{
    /// <summary>
    /// The registry of what the providers folder declares: descriptors (which take precedence
    /// over the compiled ones of the same id), static model lists and reasoning-detection rules.
    /// Replaced as a whole by each load.
    /// </summary>
    public static class ProviderExtensions
    {
        private static volatile CustomProvidersLoadResult _current = new CustomProvidersLoadResult();

        public static IReadOnlyList<ProviderDescriptor> Descriptors => _current.Descriptors;

        public static IReadOnlyDictionary<string, IReadOnlyList<string>> UserStaticModels => _current.StaticModels;

        public static IReadOnlyList<UserModelDetectionRule> UserModelDetectionRulesList => _current.ModelDetectionRules;

        public static void Apply(CustomProvidersLoadResult result)
        {
            _current = result ?? throw new ArgumentNullException(nameof(result));
        }

        public static void Clear()
        {
            _current = new CustomProvidersLoadResult();
        }
    }
}
