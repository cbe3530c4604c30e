// Stand-in for the studio platform's global service context, for code that has no container at hand.
using System;
using System.Collections.Concurrent;

namespace Garletor.Desktop.Platform.Services
{
    public static class GlobalServices
    {
        public static ServiceContext Context { get; } = new ServiceContext();

        public static IUserSettingsService UserSettingsService => Context.TryGetService<IUserSettingsService>(out var service) ? service : null;
    }

    public class ServiceContext : IServiceContext
    {
        private readonly ConcurrentDictionary<Type, object> _services = new ConcurrentDictionary<Type, object>();

        public void RegisterService<TService>(TService service) => _services[typeof(TService)] = service;

        public bool TryGetService<TService>(out TService service)
        {
            var found = _services.TryGetValue(typeof(TService), out var value);
            service = found ? (TService)value : default;
            return found;
        }
    }
}
