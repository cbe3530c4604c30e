// Stand-in for the studio platform's application contract: the launcher runs it, then its message loop.
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    public interface IStudio
    {
        void Run(ISplashScreen splashScreen, IPluginLoaderService pluginLoaderService, ICommandLineParsingService commandLineParsingService,
            IEnumerable<IStudioStartupAction> startupActions, ILicensingService licensingService, IInternalUIFactory internalUIFactory);

        void Close();

        IWin32Window DefaultOwnerWindow { get; }
    }
}
