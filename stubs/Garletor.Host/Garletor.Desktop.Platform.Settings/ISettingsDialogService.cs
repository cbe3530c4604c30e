// Stand-in for the studio platform's access to its settings dialogs: the Options dialog, holding what the started
// studio registers (its File Types category: the file type settings pages handed to the container), and the Project
// Settings dialog of the selected project (null when no project is selected).
using Garletor.Desktop.Platform.DI;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Settings
{
    public interface ISettingsDialogService
    {
        ISettingsDialog OptionsDialog { get; }

        ISettingsDialog ProjectSettingsDialog { get; }
    }

    public class SettingsDialogService : ISettingsDialogService
    {
        private readonly IContainer _container;

        public SettingsDialogService(IContainer container)
        {
            _container = container;
        }

        public ISettingsDialog OptionsDialog => new SettingsDialog(new[] { FileTypesCategory() });

        public ISettingsDialog ProjectSettingsDialog { get; set; }

        /// <summary>One page reference for each file type settings page, named by the page's Id and Name.</summary>
        private SettingsPageCategoryReference FileTypesCategory()
        {
            var category = new SettingsPageCategoryReference { Id = "FileTypes", UniqueId = "FileTypes", Name = "File Types", Description = "The settings of the file types" };
            foreach (var page in ((SimpleInjectorContainerWrapper)_container).CreateFileTypeSettingsPages())
            {
                using (page)
                {
                    var type = page.GetType();
                    category.SettingsPages.Add(new SettingsPageReference { Id = (string)type.GetProperty("Id")?.GetValue(page), Name = (string)type.GetProperty("Name")?.GetValue(page) });
                }
            }
            return category;
        }
    }
}
