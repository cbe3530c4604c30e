// Stand-in for the studio platform's settings groups: a named group (no settings are kept here).
namespace Garletor.Core.Settings
{
    public class SettingsGroup : ISettingsGroup
    {
        public SettingsGroup(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
