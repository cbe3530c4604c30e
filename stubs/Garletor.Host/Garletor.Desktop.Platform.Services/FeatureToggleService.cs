// Stand-in for the studio platform's feature toggles: the toggles named in the setting (the environment variable
// STUDIO_FEATURES, names separated by ';') are on, every other one is off.
using System;
using System.Linq;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Services
{
    public class FeatureToggleService : IFeatureToggleService
    {
        public bool IsToggleEnabled(string featureName) =>
            (Environment.GetEnvironmentVariable("STUDIO_FEATURES") ?? string.Empty).Split(';').Contains(featureName);
    }
}
