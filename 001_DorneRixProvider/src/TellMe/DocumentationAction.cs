/*
 * A search-result action that hands the plugin's documentation page address to Process.Start; it
 * is always available, named after the plugin, and grouped with the plugin's other results.
 */
using System.Diagnostics;
using Garletor.TellMe.ProviderApi;

namespace DorneRix.Provider.TellMe
{
    public class DocumentationAction : AbstractTellMeAction
    {
        public override bool IsAvailable => true;

        public override string Category => string.Format(PluginResources.TellMe_Provider_Results, PluginResources.Plugin_Name);

        public DocumentationAction()
        {
            Name = $"{PluginResources.Plugin_Name} Documentation";
        }

        public override System.Drawing.Icon Icon => PluginResources.TellMeDocumentation;

        public override void Execute()
        {
            // The settings action shows this same documentation page in its information window
            // when no matching project provider is found.
            Process.Start("https://appstore.daldavel.com/Plugin/249?tab=documentation");
        }
    }
}
