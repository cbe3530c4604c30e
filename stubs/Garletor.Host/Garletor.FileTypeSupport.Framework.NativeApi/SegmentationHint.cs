// Stand-in for the studio platform's segmentation hint of a tag: how the segmenter treats it (DefinedByFormatting: as its
// formatting tells).
namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    public enum SegmentationHint
    {
        MayExclude,
        Include,
        IncludeWithText,
        Exclude,
        DefinedByFormatting
    }
}
