// Stand-in for the studio platform's list of custom attributes, kept in the "CustomAttributes" setting.
using System.Collections.Generic;

namespace Garletor.ProjectApi.Settings
{
    public class CustomAttributeList : List<CustomAttribute>
    {
    }
}
