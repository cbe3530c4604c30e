// Stand-in for the studio platform's factory of command bar items: plain items holding ids and texts.
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.InternalUI
{
    public class InternalUIFactory : IInternalUIFactory
    {
        public ICommandBarItem CreateCommandBarSeparator(string id) => new Garletor.Desktop.Platform.CommandBars.CommandBars.Item(id, null);

        public IRibbonGroup CreateRibbonGroup(IStudioWindow studioWindow, string id, string text) => new Garletor.Desktop.Platform.CommandBars.CommandBars.Item(id, text);

        public ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow studioWindow, string id, string defaultActionId, params string[] actionIds) =>
            new Garletor.Desktop.Platform.CommandBars.CommandBars.Item(id, defaultActionId, actionIds);
    }
}
