// Stand-in for the studio platform's factory of settings dialogs for one object.
namespace Garletor.Desktop.Platform.Settings
{
    public interface ISettingsDialogFactory
    {
        ISettingsDialogWindow CreateSettingsDialog(object dataSource);
    }
}
