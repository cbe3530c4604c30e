// Stand-in for the studio platform's command bars: an item of a ribbon group or menu.
namespace Garletor.Desktop.Platform.CommandBars
{
    public interface ICommandBarItem
    {
        string Id { get; }
    }
}
