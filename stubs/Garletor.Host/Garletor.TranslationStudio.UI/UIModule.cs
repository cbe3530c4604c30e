// Stand-in for the studio's UI module: registers the welcome page's services.
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.UI.Start.Splash;

namespace Garletor.TranslationStudio.UI
{
    public class UIModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<IWelcomeProxy, WelcomeProxy>(Lifestyle.Singleton);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
