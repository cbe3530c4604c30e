// Stand-in for the studio platform's command bars of a view.
namespace Garletor.Desktop.Platform.CommandBars
{
    public interface ICommandBars
    {
        IRibbon Ribbon { get; }

        IContextMenu CreateContextMenu(string id);
    }
}
