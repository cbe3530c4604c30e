// Stand-in for the studio platform's event helpers.
using System;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class EventHandlerExtensions
    {
        public static void Raise(this EventHandler handler, object sender) => handler?.Invoke(sender, EventArgs.Empty);
    }
}
