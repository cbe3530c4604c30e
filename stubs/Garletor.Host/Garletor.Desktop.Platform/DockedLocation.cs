// Stand-in for the studio platform's docking places.
namespace Garletor.Desktop.Platform
{
    public enum DockedLocation
    {
        LeftDocked,
        RightDocked,
        TopDocked,
        BottomDocked
    }
}
