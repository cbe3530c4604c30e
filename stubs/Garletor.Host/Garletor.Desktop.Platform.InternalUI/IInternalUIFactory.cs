// Stand-in for the studio platform's factory of command bar items.
namespace Garletor.Desktop.Platform.InternalUI
{
    public interface IInternalUIFactory
    {
        Garletor.Desktop.Platform.CommandBars.ICommandBarItem CreateCommandBarSeparator(string id);

        Garletor.Desktop.Platform.CommandBars.IRibbonGroup CreateRibbonGroup(IStudioWindow studioWindow, string id, string text);

        Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow studioWindow, string id, string defaultActionId, params string[] actionIds);
    }
}
