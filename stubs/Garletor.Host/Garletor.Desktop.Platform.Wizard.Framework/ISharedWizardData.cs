// Stand-in for the studio platform's wizards: the data that every page of a wizard shares.
namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public interface ISharedWizardData
    {
    }
}
