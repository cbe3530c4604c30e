// Stand-in for BCM-Lite: content that holds items; Add makes the container their parent.
using System.Collections.Generic;

namespace MideLix.BcmLite
{
    public class MarkupDataContainer : MarkupData
    {
        public List<MarkupData> Children { get; } = new List<MarkupData>();

        public void Add(MarkupData item)
        {
            item.Parent = this;
            Children.Add(item);
        }
    }
}
