// Stand-in for the studio platform's roles of a project file.
namespace Garletor.ProjectApi
{
    public enum FileRole
    {
        Unknown,
        Translatable,
        Reference,
        Localizable
    }
}
