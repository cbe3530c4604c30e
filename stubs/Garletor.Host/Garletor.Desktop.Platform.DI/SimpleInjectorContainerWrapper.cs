// Stand-in for the studio platform's container: IContainer over SimpleInjector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.DI;
using SimpleInjector;

namespace Garletor.Desktop.Platform.DI
{
    public class SimpleInjectorContainerWrapper : Garletor.Platform.Interfaces.DI.IContainer
    {
        private readonly Container _container = new Container();
        private readonly List<Type> _fileTypeSettingsPageTypes = new List<Type>();

        public SimpleInjectorContainerWrapper()
        {
            // Modules register in several passes, and some registrations are only resolvable in a running studio.
            _container.Options.EnableAutoVerification = false;
            _container.Options.AllowOverridingRegistrations = true;
            _container.Options.ResolveUnregisteredConcreteTypes = true;
            _container.Options.SuppressLifestyleMismatchVerification = true;
            _container.Register<Garletor.Platform.Interfaces.DI.IContainer>(() => this, SimpleInjector.Lifestyle.Singleton);
        }

        private static SimpleInjector.Lifestyle Map(Garletor.Platform.Interfaces.DI.Lifestyle lifestyle) =>
            lifestyle == Garletor.Platform.Interfaces.DI.Lifestyle.Singleton ? SimpleInjector.Lifestyle.Singleton : SimpleInjector.Lifestyle.Transient;

        public void Register<TService>() where TService : class => _container.Register<TService>();

        public void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService =>
            Register<TService, TImplementation>(Garletor.Platform.Interfaces.DI.Lifestyle.Transient);

        public void Register<TService, TImplementation>(Garletor.Platform.Interfaces.DI.Lifestyle lifestyle) where TService : class where TImplementation : class, TService
        {
            try
            {
                _container.Register<TService, TImplementation>(Map(lifestyle));
            }
            catch (TypeLoadException e)
            {
                // Under Mono a class that names a WPF type in a field or an interface cannot be loaded; the service
                // fails when it is asked for, not when the module registers it.
                _container.Register<TService>(() => throw new TypeLoadException(typeof(TImplementation).FullName + " cannot be loaded here: " + e.Message));
            }
        }

        public void Register<TService>(Func<TService> instanceCreator) where TService : class => _container.Register(instanceCreator);

        public void InitCollectionRegistration<TService>() where TService : class => _container.Collection.Register<TService>(new Type[0]);

        public void AppendCollection<TService, TImplementation>() where TService : class where TImplementation : class, TService =>
            _container.Collection.Append<TService, TImplementation>();

        public void AppendCollection<TService, TImplementation>(Garletor.Platform.Interfaces.DI.Lifestyle lifestyle) where TService : class where TImplementation : class, TService =>
            _container.Collection.Append<TService, TImplementation>(Map(lifestyle));

        public void AppendDisposableCollection<TService, TImplementation>(Garletor.Platform.Interfaces.DI.Lifestyle lifestyle) where TService : class where TImplementation : class, TService =>
            _container.Collection.Append<TService, TImplementation>(Map(lifestyle));

        public void RegisterAll<TService>(Assembly assembly) where TService : class =>
            RegisterAllDisposable<TService>(assembly, Garletor.Platform.Interfaces.DI.Lifestyle.Transient);

        public void RegisterAllDisposable<TService>(Assembly assembly, Garletor.Platform.Interfaces.DI.Lifestyle lifestyle) where TService : class
        {
            foreach (var type in PluginRegistry.LoadableTypes(assembly).Where(t => PluginRegistry.Implements(t, typeof(TService)) && t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters))
            {
                _container.Collection.Append(typeof(TService), type, Map(lifestyle));
                if (typeof(Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeSettingsPage).IsAssignableFrom(type))
                {
                    _fileTypeSettingsPageTypes.Add(type);
                }
            }
        }

        /// <summary>New instances of the file type settings pages handed to the container, for the Options dialog.</summary>
        public IEnumerable<Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeSettingsPage> CreateFileTypeSettingsPages() =>
            _fileTypeSettingsPageTypes.Select(type => (Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeSettingsPage)_container.GetInstance(type));

        /// <summary>Registers an open generic service, such as IJsonWriter&lt;&gt;, for every type argument.</summary>
        public void RegisterGeneric(Type openServiceType, Type openImplementationType) =>
            _container.Register(openServiceType, openImplementationType);

        public TService GetInstance<TService>() where TService : class => _container.GetInstance<TService>();

        public IEnumerable<TService> GetAllInstancesFor<TService>() where TService : class => _container.GetAllInstances<TService>();
    }
}
