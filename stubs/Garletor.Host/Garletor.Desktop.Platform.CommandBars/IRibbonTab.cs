// Stand-in for the studio platform's command bars: a ribbon tab.
namespace Garletor.Desktop.Platform.CommandBars
{
    public interface IRibbonTab
    {
        IRibbonGroup FindRibbonGroupByPath(string path);

        void Add(IRibbonGroup group);
    }
}
