// Stand-in for the studio platform's settings groups: the settings of one part of the studio.
namespace Garletor.Core.Settings
{
    public interface ISettingsGroup
    {
        string Id { get; }
    }
}
