// Stand-in for the studio platform's wizards: builds a wizard from its configuration and pages.
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public interface IWizardBuilder
    {
        IWizardBuilder SetConfiguration(WizardConfiguration configuration);

        IWizardBuilder SetHeaderType(WizardHeaderType headerType);

        IWizardBuilder AddPage<TView, TViewModel>() where TViewModel : class;

        IWizardBuilder AddJobPage<TViewModel>() where TViewModel : class;

        IWizard<TData> Build<TData>(TData data) where TData : ISharedWizardData;
    }
}
