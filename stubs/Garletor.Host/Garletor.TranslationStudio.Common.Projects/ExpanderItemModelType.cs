// Stand-in for the studio's kinds of detail rows.
namespace Garletor.TranslationStudio.Common.Projects
{
    public enum ExpanderItemModelType
    {
        SingleValue,
        Percentage,
        MultipleValues
    }
}
