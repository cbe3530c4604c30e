// Stand-in for what the DTD importer found in DTD files: the standard entity sets they include, their own entity
// mappings (name to character), their root elements and each element's content model.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter
{
    public class DtdContext
    {
        public Dictionary<string, bool> EntitySets { get; } = new Dictionary<string, bool>();

        public Dictionary<string, string> EntityMappings { get; } = new Dictionary<string, string>();

        public List<string> RootNames { get; } = new List<string>();

        public Dictionary<string, string> Elements { get; } = new Dictionary<string, string>();
    }
}
