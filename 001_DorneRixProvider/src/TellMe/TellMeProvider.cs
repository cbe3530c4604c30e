/*
 * Supplies the plugin's three search actions (documentation, community forum and settings), each
 * tagged with keywords that let search queries find it; the attribute marks the class for
 * discovery by the host.
 */
using DorneRix.Provider;
using Garletor.TellMe.ProviderApi;

namespace DorneRix.Provider.TellMe
{
    [TellMeProvider]
    public class TellMeProvider : ITellMeProvider
    {
        public string Name => string.Format(PluginResources.TellMe_Provider, PluginResources.Plugin_Name);

        public AbstractTellMeAction[] ProviderActions
    {
        get
        {
        // Every read of ProviderActions creates a new array with new action instances.
        return new AbstractTellMeAction[]
    {
            new DocumentationAction() { Keywords = new[] {"openai", "dornerix", "bridge", "azure", "provider", "drarovex", "copilot", "ai", "assistant", "documentation", "support" } },
            new AppStoreForumAction() { Keywords = new[] {"openai", "dornerix", "bridge", "azure", "provider", "drarovex", "copilot", "ai", "assistant", "daldavel", "community", "support", "forum" } },
            new ProviderSettingsAction() { Keywords = new[] {"openai", "dornerix", "bridge", "azure", "provider", "drarovex", "copilot", "ai", "assistant", "settings" } }
            };
        }
    }
    }
}
