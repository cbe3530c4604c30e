// Stand-in for the studio platform's kinds of menu control.
namespace Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox
{
    public enum MenuType
    {
        NoButtons,
        MultipleCommands
    }
}
