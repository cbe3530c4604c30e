// Stand-in for the studio's service that shows the add files wizard's dialogs over their owner.
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI
{
    public class ShowDialogInWizardService
    {
        public ShowDialogInWizardService(IWin32Window owner)
        {
            Owner = owner;
        }

        public IWin32Window Owner { get; }
    }
}
