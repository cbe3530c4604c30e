// Stand-in for the studio's factory of wizard builders.
namespace Garletor.Platform.UI.Wizard.Framework
{
    public class WizardBuilderFactory : IWizardBuilderFactory
    {
        public IWizardBuilder CreateBuilder() => new Builder();

        private sealed class Builder : IWizardBuilder
        {
        }
    }
}
