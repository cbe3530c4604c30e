// Stand-in for the studio platform's wizards: registers a module's wizard pages.
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public static class WizardRegistration
    {
        /// <summary>Registers every page type of the module's assembly that implements TPage.</summary>
        public static void RegisterWizardPages<TPage>(this IContainer container, IModule module) where TPage : class =>
            container.RegisterAll<TPage>(module.GetType().Assembly);
    }
}
