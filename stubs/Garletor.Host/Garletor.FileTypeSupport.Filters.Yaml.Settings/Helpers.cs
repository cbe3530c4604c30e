// Stand-in for the YAML filter's helpers: a context type's display name and back (a name that is no standard
// context's display name is taken as the type itself).
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings
{
    public static class Helpers
    {
        public static string GetDisplayNameForContextType(string contextType) =>
            contextType != null && Constants.StandardContextTypeDisplayNames.Value.TryGetValue(contextType, out var name) ? name : contextType;

        public static string GetContextTypeFromDisplayName(string displayName) =>
            displayName != null && Constants.StandardContextDisplayNameToType.Value.TryGetValue(displayName, out var type) ? type : displayName;
    }
}
