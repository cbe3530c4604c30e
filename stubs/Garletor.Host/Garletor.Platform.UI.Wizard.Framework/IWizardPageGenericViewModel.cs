// Stand-in for the studio platform's wizards: a page of a wizard over shared data of one type.
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public interface IWizardPageGenericViewModel<TData> where TData : ISharedWizardData
    {
        string PageTitle { get; }

        string PageDescription { get; }

        string HelpId { get; }

        void SetSharedData(TData data);

        void OnShow(bool navigatesForward);

        bool Submit();
    }
}
