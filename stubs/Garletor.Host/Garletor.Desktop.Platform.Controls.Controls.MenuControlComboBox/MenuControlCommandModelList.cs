// Stand-in for the studio platform's menu group: a header (name and icon) over its command entries.
using System.Collections.Generic;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox
{
    public class MenuControlCommandModelList : List<MenuControlCommandModel>
    {
        // Kept untyped so that the class loads where WPF does not exist.
        private readonly object _icon;

        public MenuControlCommandModelList(string name, DrawingImage icon)
        {
            Name = name;
            _icon = icon;
        }

        public string Name { get; }

        public DrawingImage Icon => (DrawingImage)_icon;
    }
}
