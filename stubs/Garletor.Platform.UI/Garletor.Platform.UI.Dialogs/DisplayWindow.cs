// Stand-in for the studio platform's base of its WPF dialogs: a plain WPF window that keeps the studio's logger factory.
using System.Windows;
using Microsoft.Extensions.Logging;

namespace Garletor.Platform.UI.Dialogs
{
    public class DisplayWindow : Window
    {
        public DisplayWindow(ILoggerFactory loggerFactory)
        {
            LoggerFactory = loggerFactory;
        }

        protected ILoggerFactory LoggerFactory { get; }
    }
}
