using System;
using System.Linq;
using DorneRix.Provider.Model;
using DorneRix.Provider.Services;
using Newtonsoft.Json;
using NLog;
using Garletor.ProjectAutomation.FileBased;

namespace DorneRix.Provider.Utils;

public static class ProviderOptionsUtils
{
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public static ProviderOptions GetProviderOptions(string translationProviderState)
    {
        try
        {
            return JsonConvert.DeserializeObject<ProviderOptions>(translationProviderState);
        }

        catch (Exception ex)
        {
            _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(GetProviderOptions), ex);
            // The default of a reference type is null, so callers receive null on failure.
            return default;
        }
    }

    public static ProviderOptions GetProviderOptionsFromProject(FileBasedProject project)
    {
        if (project == null)
        {
            return null;
        }
        var translationProviderConfiguration = project.GetTranslationProviderConfiguration();
        // Matches the URI string exactly, so a provider URI written in any other form, such as
        // with a path after the scheme, is not found.
        var dorneRixProviderEntry = translationProviderConfiguration.Entries.FirstOrDefault(entry => entry.MainTranslationProvider.Uri.ToString() == "dornerix:///");

        if (dorneRixProviderEntry == null)
        {
            return null;
        }
        var providerOptions = GetProviderOptions(dorneRixProviderEntry.MainTranslationProvider.State);

        return providerOptions;
    }


    public static ProviderOptions GetUpdatedProviderOptions(ProviderOptions providerOptions)
    {
        var configurationManager = DorneRixConfigurationManagerSingletonFactory.Instance;

        if (configurationManager.RemovedConnections.Any(rc => rc == providerOptions?.Connection?.Id))
        {
            // Replaces the whole connection with a blank one instead of deleting it, so later code
            // sees empty settings rather than the removed connection.
            providerOptions.Connection = new(); // Clear connection settings
        }

        if (configurationManager.RemovedPrompts.Any(rp => rp == providerOptions?.Prompt?.Id))
        {
            // The prompt is reset to a blank instance in the same way.
            providerOptions.Prompt = new();
        }

        return providerOptions;
    }
}
