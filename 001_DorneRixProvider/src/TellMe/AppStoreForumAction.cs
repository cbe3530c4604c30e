/*
 * Registers a search-result action that hands the product's community forum page address to
 * Process.Start. It is always available and is listed under the plugin's result category.
 */
using System.Diagnostics;
using DorneRix.Provider;
using Garletor.TellMe.ProviderApi;

namespace DorneRix.Provider.TellMe
{
    public class AppStoreForumAction : AbstractTellMeAction
    {
        public override bool IsAvailable => true;

        /// <summary>
        /// The category text is the results resource string with the plugin name substituted into
        /// it.
        /// </summary>
        public override string Category => string.Format(PluginResources.TellMe_Provider_Results, PluginResources.Plugin_Name);

        public AppStoreForumAction()
        {
            Name = $"DALDAVEL Community AppStore Forum";
        }

        public override System.Drawing.Icon Icon => PluginResources.TellMeAppStoreForum;

        public override void Execute()
        {
            Process.Start("https://community.daldavel.com/product-groups/drarovex-portfolio/daldavel-appstore/f/daldavel-appstore");
        }
    }
}
