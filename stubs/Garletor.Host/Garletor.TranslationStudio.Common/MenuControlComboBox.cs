// Stand-in for the studio platform's menu combo box control: its target locations, as the command descriptions name them.
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.Common
{
    public static class MenuControlComboBox
    {
        public static class IsFor
        {
            public const Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor Projects = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.Projects;
            public const Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor Files = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.Files;
            public const Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor Both = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.Both;
        }
    }
}
