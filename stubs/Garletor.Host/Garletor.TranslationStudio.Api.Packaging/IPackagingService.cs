// Stand-in for the studio platform's packaging service.
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Packaging
{
    public interface IPackagingService
    {
        void ShowModalOpenPackageWizard(IWin32Window owner, string packagePath, out IProject project);
    }
}
