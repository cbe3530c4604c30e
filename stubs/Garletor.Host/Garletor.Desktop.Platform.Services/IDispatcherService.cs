// Stand-in for the studio platform's UI thread dispatcher service.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public interface IDispatcherService
    {
        void Invoke(Action action);
    }
}
