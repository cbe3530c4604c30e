// Stand-in for the studio platform's target locations of a menu command.
namespace Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox
{
    public enum IsFor
    {
        Projects,
        Files,
        Both
    }
}
