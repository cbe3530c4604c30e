// Stand-in for the studio platform's UI thread dispatcher service: with no message loop of its own here, it runs the work on the calling thread.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public class DispatcherService : IDispatcherService
    {
        public void Invoke(Action action) => action();
    }
}
