// Stand-in for the studio platform's settings: a page of a category, created through the container.
using Garletor.Core.Settings;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Settings
{
    public class SettingsPageReference<TPage> : SettingsPageReference where TPage : AbstractSettingsPage
    {
        public SettingsPageReference(string id, string name, string description, string helpTopic)
        {
            Id = id;
            Name = name;
            Description = description;
            HelpTopic = helpTopic;
        }

        public string HelpTopic { get; }

        public override AbstractSettingsPage CreatePage(IContainer container) => container.GetInstance<TPage>();
    }
}
