// Stand-in for the studio platform's packaging service. A plain stand-in: the open package wizard names the package and opens no project.
using System;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Packaging
{
    public class PackagingService : IPackagingService
    {
        public void ShowModalOpenPackageWizard(IWin32Window owner, string packagePath, out IProject project)
        {
            Console.WriteLine("Open package wizard: " + packagePath);
            project = null;
        }
    }
}
