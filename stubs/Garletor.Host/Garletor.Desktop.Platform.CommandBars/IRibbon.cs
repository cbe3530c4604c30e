// Stand-in for the studio platform's command bars: the ribbon.
namespace Garletor.Desktop.Platform.CommandBars
{
    public interface IRibbon
    {
        IRibbonTab FindRibbonTabByPath(string path);
    }
}
