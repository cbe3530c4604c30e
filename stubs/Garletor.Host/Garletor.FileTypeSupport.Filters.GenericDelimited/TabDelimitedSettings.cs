// Stand-in for the tab-delimited bilingual text filter's settings: the delimited settings with the tab as delimiter.
namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    public class TabDelimitedSettings : GeneralSettings
    {
        public TabDelimitedSettings()
        {
            DelimiterType = DelimiterType.TAB;
        }
    }
}
