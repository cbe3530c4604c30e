// Stand-in for the studio application of the integration API: one controller of each kind, created when first asked for.
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal
{
    public class GarletorMideLixApplication
    {
        private readonly Dictionary<Type, object> _controllers = new Dictionary<Type, object>();

        public T GetController<T>() where T : class, new()
        {
            lock (_controllers)
            {
                if (!_controllers.TryGetValue(typeof(T), out var controller))
                {
                    controller = new T();
                    _controllers[typeof(T)] = controller;
                }
                return (T)controller;
            }
        }
    }
}
