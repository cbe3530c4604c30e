// Stand-in for the studio platform's command bars: a context menu of actions, named by their ids.
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.CommandBars
{
    public interface IContextMenu
    {
        Control SourceControl { get; set; }

        void Add(string actionId);

        void Add(ICommandBarItem item);
    }
}
