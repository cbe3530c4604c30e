// Stand-in for the studio platform's factory of settings dialogs for one object.
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Settings
{
    public class SettingsDialogFactory : ISettingsDialogFactory
    {
        private readonly IContainer _container;

        public SettingsDialogFactory(IContainer container)
        {
            _container = container;
        }

        public ISettingsDialogWindow CreateSettingsDialog(object dataSource) => new SettingsDialogWindow(_container, dataSource);
    }
}
