// Stand-in for the tag a Word non-translatable style's text becomes: a placeholder, an inline tag pair, or either.
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
    public enum TagProperty
    {
        Ph,
        Inline,
        TagAny
    }
}
