// Stand-in for the studio platform's view contract: a view of the studio window (explorer bar and content).
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform
{
    public interface IView
    {
        string Id { get; }

        string Name { get; }

        string Description { get; }

        Icon Icon { get; }

        string HelpTopic { get; }

        /// <summary>Called by the studio window once, before the view is first shown.</summary>
        void Init(ISettingsGroup settings);

        /// <summary>Called by the studio window each time the view becomes the active one.</summary>
        void Activate();

        void Refresh();

        IInternalUIControl GetExplorerBarControl();

        IInternalUIControl GetContentControl();
    }
}
