// Stand-in for the chart library's localized description attribute: the description is the resource id.
using System.ComponentModel;

namespace Infragistics.Shared
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string resourceId) : base(resourceId)
        {
        }
    }
}
