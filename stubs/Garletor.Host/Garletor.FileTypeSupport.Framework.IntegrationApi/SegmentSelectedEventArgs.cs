// Stand-in for the file type support framework's segment selection: the preview and the segment picked in it, for the editor.
using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class SegmentSelectedEventArgs : EventArgs
    {
        public SegmentSelectedEventArgs(IAbstractPreviewController preview, SegmentReference segment)
        {
            Preview = preview;
            Segment = segment;
        }

        public IAbstractPreviewController Preview { get; }

        public SegmentReference Segment { get; }
    }
}
