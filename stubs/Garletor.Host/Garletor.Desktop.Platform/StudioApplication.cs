// Stand-in for the studio platform's application: the context of the launcher's message loop, whose main form is the
// product's studio window form; it shows that form when run and closes it when closed.
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    public class StudioApplication : ApplicationContext, IStudio
    {
        private readonly IStudioWindowForm _windowForm;

        public StudioApplication(IStudioWindowForm windowForm)
        {
            _windowForm = windowForm;
        }

        public void Run(ISplashScreen splashScreen, IPluginLoaderService pluginLoaderService, ICommandLineParsingService commandLineParsingService,
            IEnumerable<IStudioStartupAction> startupActions, ILicensingService licensingService, IInternalUIFactory internalUIFactory)
        {
            MainForm = (Form)_windowForm;
            MainForm.Show();
        }

        public void Close() => MainForm?.Close();
    }
}
