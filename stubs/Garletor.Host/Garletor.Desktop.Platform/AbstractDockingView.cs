// Stand-in for the studio platform's base of docking views: the view's description, its explorer bar and its activation hooks.
using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    public abstract class AbstractDockingView : IView
    {
        protected AbstractDockingView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
        {
            LoggerFactory = loggerFactory;
            StudioWindow = studioWindow;
            EventAggregator = eventAggregator;
        }

        protected ILoggerFactory LoggerFactory { get; }

        protected IStudioWindow StudioWindow { get; }

        protected IEventAggregator EventAggregator { get; }

        public DockingViewCenterMode CenterMode { get; set; }

        public bool IsActive { get; private set; }

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public abstract Icon Icon { get; }

        public virtual string HelpTopic => Id;

        public virtual string InsertBefore => null;

        public virtual bool Available => true;

        public virtual bool Enabled => true;

        public virtual IInternalUIControl GetExplorerBarControl() => null;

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
