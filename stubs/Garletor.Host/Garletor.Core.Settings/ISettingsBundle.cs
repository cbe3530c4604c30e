// Stand-in for the studio platform's settings bundle: the settings groups of the user, a project or a file.
namespace Garletor.Core.Settings
{
    public interface ISettingsBundle
    {
        ISettingsGroup GetSettingsGroup(string groupId);

        T GetSettingsGroup<T>() where T : SettingsGroup, new();

        void AddSettingsGroup(ISettingsGroup group);
    }
}
