// Stand-in for the studio platform's registry of settings page categories.
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    public interface ISettingsPageCategoryRegistry
    {
        ISettingsPageCategoryMetadata GetSettingsPageMetadataById(string id);
    }
}
