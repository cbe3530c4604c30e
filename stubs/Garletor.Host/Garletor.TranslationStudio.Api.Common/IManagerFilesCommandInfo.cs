// Stand-in for the studio platform's description of a file command.
namespace Garletor.TranslationStudio.Api.Common
{
    public interface IManagerFilesCommandInfo
    {
        string Id { get; }

        string Name { get; }

        string ToolTip { get; }

        ManagerFilesCommandGroup Group { get; }

        int PositionInGroup { get; }
    }
}
