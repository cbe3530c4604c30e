// Stand-in for the public API's container: the types the studio makes public to plug-ins.
using System;

namespace MideLix.API
{
    public interface IContainer
    {
        void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class;

        TService GetInstance<TService>() where TService : class;
    }
}
