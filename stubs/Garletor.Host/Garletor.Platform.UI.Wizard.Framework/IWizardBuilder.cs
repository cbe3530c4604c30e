// Stand-in for the studio platform's wizard builder.
namespace Garletor.Platform.UI.Wizard.Framework
{
    public interface IWizardBuilder
    {
    }
}
