// Stand-in for the file type support framework's segment reference: a segment by file, paragraph unit and segment id.
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class SegmentReference
    {
        public SegmentReference(FileId fileId, ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            FileId = fileId;
            ParagraphUnitId = paragraphUnitId;
            SegmentId = segmentId;
        }

        public FileId FileId { get; }

        public ParagraphUnitId ParagraphUnitId { get; }

        public SegmentId SegmentId { get; }
    }
}
