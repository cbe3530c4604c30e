// Stand-in for the studio platform's event that restores the ribbon.
namespace Garletor.Platform.Interfaces.Events
{
    public class RestoreRibbonEvent
    {
        public bool WasRibbonVisible { get; set; }
    }
}
