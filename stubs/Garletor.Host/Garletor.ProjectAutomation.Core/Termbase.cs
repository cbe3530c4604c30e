// Stand-in for the studio platform's project termbase: whether it is enabled and its settings XML.
namespace Garletor.ProjectAutomation.Core
{
    public class Termbase
    {
        public bool Enabled { get; set; }

        public string SettingsXML { get; set; }
    }
}
