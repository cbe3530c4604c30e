// Stand-in for the studio's formats of statistics tables.
namespace Garletor.TranslationStudio.Common.Statistics
{
    public enum DisplayFormat
    {
        Count,
        Percentage,
        CountAndPercentage
    }
}
