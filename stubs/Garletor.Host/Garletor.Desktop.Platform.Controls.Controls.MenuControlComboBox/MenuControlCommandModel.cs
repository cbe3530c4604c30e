// Stand-in for the studio platform's menu entry of a command.
using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox
{
    public class MenuControlCommandModel
    {
        // Kept untyped so that the class loads where WPF does not exist.
        private object _icon;

        public string Id { get; set; }

        public string CommandName { get; set; }

        public string ToolTip { get; set; }

        public string AccesibilityName { get; set; }

        public ICommand Command { get; set; }

        public IsFor IsFor { get; set; }

        public DrawingImage Icon
        {
            get => (DrawingImage)_icon;
            set => _icon = value;
        }
    }
}
