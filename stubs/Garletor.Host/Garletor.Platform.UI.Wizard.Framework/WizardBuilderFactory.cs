// Stand-in for the studio's factory of wizard builders: each builder takes its page view models from the container.
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public class WizardBuilderFactory : IWizardBuilderFactory
    {
        private readonly IContainer _container;

        public WizardBuilderFactory(IContainer container)
        {
            _container = container;
        }

        public IWizardBuilder CreateBuilder() => new WizardBuilder(_container);
    }
}
