// Stand-in for the studio platform's modes of filling a docking view's centre.
namespace Garletor.Desktop.Platform
{
    public enum DockingViewCenterMode
    {
        Default,
        ManualLayoutsPriorityToCenter
    }
}
