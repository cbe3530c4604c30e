// Stand-in for the studio platform's description of a manager command.
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface IManagerCommandInfo
    {
        string Id { get; }

        string Name { get; }

        string ToolTip { get; }

        int PositionInGroup { get; }

        IsFor TargetLocation { get; }
    }
}
