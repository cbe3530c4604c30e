// Stand-in for the studio platform's UI thread dispatcher: with no message loop of its own here, it runs the work on the calling thread.
using System;

namespace Garletor.Desktop.Platform.DispatcherWrapper
{
    public class ApplicationDispatcher : IApplicationDispatcher
    {
        public void BeginInvoke(Action action) => action();

        public void Invoke(Action action) => action();
    }
}
