// Stand-in for the studio platform's command bars: a drop-down of actions with a default one.
namespace Garletor.Desktop.Platform.CommandBars
{
    public interface ICommandBarActionMenu : ICommandBarItem
    {
        string Text { get; set; }
    }
}
