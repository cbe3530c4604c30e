// Stand-in for the studio platform's plug-in container: a SimpleInjector container of its own.
using System;
using Garletor.Platform.Interfaces.API;
using SimpleInjector;

namespace Garletor.Desktop.Platform.DI
{
    public class PluginContainer : IPluginContainer
    {
        private readonly Container _container = new Container();

        public void Register<TService>(Func<TService> instanceCreator, MideLix.API.Lifestyle lifestyle) where TService : class =>
            _container.Register(instanceCreator, lifestyle == MideLix.API.Lifestyle.Singleton ? SimpleInjector.Lifestyle.Singleton : SimpleInjector.Lifestyle.Transient);

        public TService GetInstance<TService>() where TService : class => _container.GetInstance<TService>();
    }
}
