using System.Drawing;
using Newtonsoft.Json;

namespace MideLix.TellMe.Discovery
{
    /// <summary>
    /// One discovered command, options page or project settings page, as saved to the JSON files.
    /// </summary>
    public class TellMeActionData
    {
        public TellMeActionData(string id, string name, string description, string category, Icon icon)
        {
            Id = id;
            Name = name;
            Description = description;
            Category = category;
            Icon = icon;
        }

        public string Id { get; }

        public string Name { get; }

        public string Description { get; }

        public string Category { get; }

        [JsonIgnore]
        public Icon Icon { get; }
    }
}
