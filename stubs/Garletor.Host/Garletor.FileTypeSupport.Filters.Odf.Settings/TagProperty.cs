// Stand-in for the filter's kind of a non-translatable style: its text becomes an inline tag or a structure tag.
namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    public enum TagProperty
    {
        Inline,
        Structure
    }
}
