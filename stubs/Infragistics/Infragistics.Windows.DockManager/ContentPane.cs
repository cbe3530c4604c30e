// Stand-in for the Infragistics WPF dock manager's content pane: a pane with a header around its content.
using System.Windows.Controls;

namespace Infragistics.Windows.DockManager
{
    public class ContentPane : HeaderedContentControl
    {
    }
}
