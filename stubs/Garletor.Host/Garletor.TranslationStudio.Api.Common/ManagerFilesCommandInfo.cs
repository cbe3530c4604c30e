// Stand-in for the studio platform's description of a file command.
namespace Garletor.TranslationStudio.Api.Common
{
    public class ManagerFilesCommandInfo : IManagerFilesCommandInfo
    {
        public ManagerFilesCommandInfo(string id, string name, string toolTip, ManagerFilesCommandGroup group, int positionInGroup)
        {
            Id = id;
            Name = name;
            ToolTip = toolTip;
            Group = group;
            PositionInGroup = positionInGroup;
        }

        public string Id { get; }

        public string Name { get; }

        public string ToolTip { get; }

        public ManagerFilesCommandGroup Group { get; }

        public int PositionInGroup { get; }
    }
}
