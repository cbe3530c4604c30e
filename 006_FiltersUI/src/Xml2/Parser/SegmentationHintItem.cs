using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>A choice of the rule dialog's segmentation box: its text and the hint.</summary>
    public class SegmentationHintItem
    {
        public string DisplayValue { get; set; }

        public SegmentationHint Value { get; set; }
    }
}
