/*
 * Reuses the shared embedded-content settings page in this namespace, adding nothing.
 */
using Filters.UI.Common.Processors.WinUI;

namespace Filters.UI.Yaml.EmbeddedContent
{
    public class LegacyEmbeddedContentConfigurationPage : Filters.UI.Common.Processors.WinUI.EmbeddedContentSettingsPage
    {
    }
}
