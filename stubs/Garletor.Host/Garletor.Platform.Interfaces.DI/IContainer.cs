// Stand-in for the studio platform's DI container contract; the platform's wrapper hands the work to SimpleInjector.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Garletor.Platform.Interfaces.DI
{
    public interface IContainer
    {
        void Register<TService>() where TService : class;

        void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        void Register<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        void Register<TService>(Func<TService> instanceCreator) where TService : class;

        void InitCollectionRegistration<TService>() where TService : class;

        void AppendCollection<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        void AppendCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        void AppendDisposableCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        /// <summary>Appends every concrete type of the assembly that implements TService to its collection.</summary>
        void RegisterAll<TService>(Assembly assembly) where TService : class;

        void RegisterAllDisposable<TService>(Assembly assembly, Lifestyle lifestyle) where TService : class;

        TService GetInstance<TService>() where TService : class;

        IEnumerable<TService> GetAllInstancesFor<TService>() where TService : class;
    }
}
