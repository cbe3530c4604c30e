// Stand-in for the studio platform's wizards: the window's id, title, size and icon (a WPF image source).
namespace Garletor.Platform.UI.Wizard.Framework
{
    public class WizardConfiguration
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double MinWidth { get; set; }

        public double MinHeight { get; set; }

        public object WindowIcon { get; set; }
    }
}
