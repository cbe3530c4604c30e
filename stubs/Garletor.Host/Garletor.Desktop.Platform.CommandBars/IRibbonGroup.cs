// Stand-in for the studio platform's command bars: a group of a ribbon tab.
namespace Garletor.Desktop.Platform.CommandBars
{
    public interface IRibbonGroup : ICommandBarItem
    {
        void Add(string actionId);

        void Add(ICommandBarItem item);
    }
}
