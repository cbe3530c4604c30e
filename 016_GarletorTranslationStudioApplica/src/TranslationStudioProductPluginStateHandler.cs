/*
 * Decides for each plugin whether it may be switched off or on: a plugin can be disabled only if
 * its id is not in the product's RequiredPlugins, and can be enabled only if the static plugin
 * registry contains it. Each CanDisable call reads RequiredPlugins again.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.Application
{
	internal class TranslationStudioProductPluginStateHandler : IPluginStateHandler
	{
		private readonly IProduct _product;

		public TranslationStudioProductPluginStateHandler(IProduct product)
		{
			_product = product;
		}

		#region Implementation of IPluginStateHandler
		public bool CanDisable(IPlugin plugin)
		{
			return !System.Array.Exists(_product.RequiredPlugins, id => plugin.Id.Equals(id));
		}

		public bool CanEnable(IPlugin plugin)
		{
			return StudioPluginManager.PluginRegistry.Plugins.Contains(plugin);
		}
		#endregion
	}
}
