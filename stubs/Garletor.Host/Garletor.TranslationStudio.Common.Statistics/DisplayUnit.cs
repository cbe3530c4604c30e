// Stand-in for the studio's units of statistics.
namespace Garletor.TranslationStudio.Common.Statistics
{
    public enum DisplayUnit
    {
        Words,
        Segments,
        Characters
    }
}
