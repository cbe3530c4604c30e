// Stand-in for the studio platform's factory of wizard builders.
namespace Garletor.Platform.UI.Wizard.Framework
{
    public interface IWizardBuilderFactory
    {
        IWizardBuilder CreateBuilder();
    }
}
