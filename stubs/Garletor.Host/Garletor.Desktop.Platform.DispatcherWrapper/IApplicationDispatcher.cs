// Stand-in for the studio platform's UI thread dispatcher.
using System;

namespace Garletor.Desktop.Platform.DispatcherWrapper
{
    public interface IApplicationDispatcher
    {
        void BeginInvoke(Action action);

        void Invoke(Action action);
    }
}
