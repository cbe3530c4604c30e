// Stand-in for the studio platform's preferred place of a view part in a layout.
namespace Garletor.Desktop.Platform
{
    public class DockingViewPartLayoutInfo
    {
        public DockedLocation PreferredLocation { get; set; }

        public string TargetConfigurationId { get; set; }
    }
}
