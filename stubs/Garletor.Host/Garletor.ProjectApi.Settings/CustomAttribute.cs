// Stand-in for the studio platform's custom project attribute.
using System.Collections.Generic;

namespace Garletor.ProjectApi.Settings
{
    public class CustomAttribute
    {
        public string DisplayName { get; set; }

        public int DisplayOrder { get; set; }

        public CustomAttributeTypeEnum Type { get; set; }

        public List<string> Values { get; set; } = new List<string>();
    }
}
