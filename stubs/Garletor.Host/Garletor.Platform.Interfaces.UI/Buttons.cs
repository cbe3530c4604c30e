// Stand-in for the studio platform's message box buttons.
namespace Garletor.Platform.Interfaces.UI
{
    public enum Buttons
    {
        OK,
        Cancel,
        Yes,
        No
    }
}
