// Stand-in for the delimited text filter's column delimiter.
namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    public enum DelimiterType
    {
        TAB,
        COMMA,
        OTHER
    }
}
