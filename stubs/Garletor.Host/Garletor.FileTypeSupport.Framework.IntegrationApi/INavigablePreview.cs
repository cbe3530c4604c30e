// Stand-in for the file type support framework's navigable preview: the editor moves it to a segment, it reports the segment picked in it.
using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface INavigablePreview
    {
        event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        void NavigateToSegment(SegmentReference segment);
    }
}
