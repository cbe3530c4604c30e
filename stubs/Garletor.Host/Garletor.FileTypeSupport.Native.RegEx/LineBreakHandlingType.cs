// Stand-in for the regex filter's handling of line breaks inside a segment.
namespace Garletor.FileTypeSupport.Native.RegEx
{
    public enum LineBreakHandlingType
    {
        Keep,
        Remove,
        Replace
    }
}
