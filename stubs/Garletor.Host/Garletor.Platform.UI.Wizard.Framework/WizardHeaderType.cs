// Stand-in for the studio platform's wizards: the kind of header over the pages.
namespace Garletor.Platform.UI.Wizard.Framework
{
    public enum WizardHeaderType
    {
        Default,
        FullHeader
    }
}
