// Stand-in for the studio platform's access to its settings dialogs: the Options dialog, and the Project Settings
// dialog of the selected project (null when no project is selected).
namespace Garletor.Desktop.Platform.Settings
{
    public interface ISettingsDialogService
    {
        ISettingsDialog OptionsDialog { get; }

        ISettingsDialog ProjectSettingsDialog { get; }
    }

    public class SettingsDialogService : ISettingsDialogService
    {
        public ISettingsDialog OptionsDialog { get; set; } = new SettingsDialog(new SettingsPageCategoryReference[0]);

        public ISettingsDialog ProjectSettingsDialog { get; set; }
    }
}
