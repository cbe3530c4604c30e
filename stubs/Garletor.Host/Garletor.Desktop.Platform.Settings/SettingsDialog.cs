// Stand-in for the studio platform's settings dialog: holds the category tree that the host gives it.
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Settings
{
    public class SettingsDialog : ISettingsDialog
    {
        private readonly List<SettingsPageCategoryReference> _categories;

        public SettingsDialog(IEnumerable<SettingsPageCategoryReference> categories)
        {
            _categories = new List<SettingsPageCategoryReference>(categories);
        }

        public IEnumerable<ISettingsPageCategoryReference> SettingsPageCategories => _categories;

        public SettingsPageCategoryReference GetInitializedCategory(ISettingsPageCategoryReference reference) =>
            (SettingsPageCategoryReference)reference;
    }
}
