// Stand-in for the studio platform's settings dialogs (Options, Project Settings): a tree of page categories.
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Desktop.Platform.Settings
{
    public interface IAbstractSettingsHost
    {
        IEnumerable<ISettingsPageCategoryReference> SettingsPageCategories { get; }

        SettingsPageCategoryReference GetInitializedCategory(ISettingsPageCategoryReference reference);
    }

    public interface ISettingsDialog : IAbstractSettingsHost
    {
    }

    public interface ISettingsPageCategoryReference
    {
        string Id { get; }

        string UniqueId { get; }

        string Name { get; }

        string Description { get; }

        Icon Icon { get; }
    }

    public class SettingsPageCategoryReference : ISettingsPageCategoryReference
    {
        public string Id { get; set; }

        public string UniqueId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public Icon Icon { get; set; }

        public SettingsPageReferenceCollection SettingsPages { get; } = new SettingsPageReferenceCollection();

        public List<ISettingsPageCategoryReference> SettingsPageCategories { get; } = new List<ISettingsPageCategoryReference>();
    }

    public class SettingsPageReference
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public Icon Icon { get; set; }
    }

    public class SettingsPageReferenceCollection : List<SettingsPageReference>
    {
    }
}
