// Stand-in for the studio platform's registry of settings page categories: the registered metadata, by id.
using System.Collections.Generic;
using System.Linq;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    public class SettingsPageCategoryRegistry : ISettingsPageCategoryRegistry
    {
        private readonly IEnumerable<ISettingsPageCategoryMetadata> _metadata;

        public SettingsPageCategoryRegistry(IEnumerable<ISettingsPageCategoryMetadata> metadata)
        {
            _metadata = metadata;
        }

        public ISettingsPageCategoryMetadata GetSettingsPageMetadataById(string id) => _metadata.FirstOrDefault(m => m.Id == id);
    }
}
