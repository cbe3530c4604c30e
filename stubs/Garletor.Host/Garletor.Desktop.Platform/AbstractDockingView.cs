// Stand-in for the studio platform's base of a view docked in the studio window: initialised once, with its own
// command bars (context menus, ribbon groups).
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform
{
    public abstract class AbstractDockingView : IView
    {
        protected AbstractDockingView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
        {
            CommandBars = new Garletor.Desktop.Platform.CommandBars.CommandBars();
        }

        public ICommandBars CommandBars { get; }

        public bool IsInitialized { get; private set; }

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public abstract Icon Icon { get; }

        public abstract string HelpTopic { get; }

        public void Init(ISettingsGroup settings)
        {
            if (!IsInitialized)
            {
                IsInitialized = true;
                OnInit(settings);
            }
        }

        protected virtual void OnInit(ISettingsGroup settings)
        {
        }

        public void Activate() => OnActivate();

        protected virtual void OnActivate()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual IInternalUIControl GetExplorerBarControl() => null;

        public abstract IInternalUIControl GetContentControl();
    }
}
