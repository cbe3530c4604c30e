// Stand-in for the studio platform's base of a view docked in the studio window: the view's description, its
// explorer bar and content, its own command bars (context menus, ribbon groups), initialised once, with its
// activation hooks.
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
            LoggerFactory = loggerFactory;
            StudioWindow = studioWindow;
            EventAggregator = eventAggregator;
            CommandBars = new Garletor.Desktop.Platform.CommandBars.CommandBars();
        }

        protected ILoggerFactory LoggerFactory { get; }

        protected IStudioWindow StudioWindow { get; }

        protected IEventAggregator EventAggregator { get; }

        public ICommandBars CommandBars { get; }

        public DockingViewCenterMode CenterMode { get; set; }

        public bool IsInitialized { get; private set; }

        public bool IsActive { get; private set; }

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public abstract Icon Icon { get; }

        public virtual string HelpTopic => Id;

        public virtual string InsertBefore => null;

        public virtual bool Available => true;

        public virtual bool Enabled => true;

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

        public virtual void Refresh()
        {
        }

        public virtual IInternalUIControl GetExplorerBarControl() => null;

        /// <summary>The view's content; null where the view shows only view parts.</summary>
        public virtual IInternalUIControl GetContentControl() => null;

        public virtual void SaveState(ISettingsGroup settings)
        {
        }

        public virtual void ResetViewPartLayout()
        {
        }

        /// <summary>The studio window calls these when the view's tab is entered and left.</summary>
        public void Activate() => OnActivate();

        public bool Deactivate() => OnDeactivate();

        protected virtual void OnActivate() => IsActive = true;

        protected virtual bool OnDeactivate()
        {
            IsActive = false;
            return true;
        }
    }
}
