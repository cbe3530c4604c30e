// Stand-in for the studio platform's event that collapses the ribbon.
namespace Garletor.Platform.Interfaces.Events
{
    public class CollapseRibbonEvent
    {
    }
}
