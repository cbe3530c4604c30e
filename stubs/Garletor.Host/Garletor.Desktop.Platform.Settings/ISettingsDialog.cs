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
        public SettingsPageCategoryReference()
        {
        }

        /// <summary>A reference to a registered category, for a settings dialog of its own.</summary>
        public SettingsPageCategoryReference(Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryMetadata metadata)
        {
            Id = metadata.Id;
            Name = metadata.Name;
            Description = metadata.Description;
            Icon = metadata.Icon;
            CategoryType = metadata.SettingsPageCategoryType;
        }

        /// <summary>The ISettingsPageCategory type that fills the category's pages.</summary>
        public System.Type CategoryType { get; set; }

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

        /// <summary>Creates the page (see SettingsPageReference&lt;TPage&gt;); null where the reference names none.</summary>
        public virtual Garletor.Core.Settings.AbstractSettingsPage CreatePage(Garletor.Platform.Interfaces.DI.IContainer container) => null;
    }

    public class SettingsPageReferenceCollection : List<SettingsPageReference>
    {
    }
}
