// Stand-in for the studio platform's description of a manager command.
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.Api.Common
{
    public class ManagerCommandInfo : IManagerCommandInfo
    {
        public ManagerCommandInfo(string id, string name, string toolTip, int positionInGroup, IsFor targetLocation)
        {
            Id = id;
            Name = name;
            ToolTip = toolTip;
            PositionInGroup = positionInGroup;
            TargetLocation = targetLocation;
        }

        public string Id { get; }

        public string Name { get; }

        public string ToolTip { get; }

        public int PositionInGroup { get; }

        public IsFor TargetLocation { get; }
    }
}
