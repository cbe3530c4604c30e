// Stand-in for the studio platform's telemetry event: a named event with text properties and metrics.
using System.Collections.Generic;

namespace Garletor.Platform.Interfaces.Telemetry
{
    public class TrackingEvent
    {
        public TrackingEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IDictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public IDictionary<string, double> Metrics { get; } = new Dictionary<string, double>();
    }
}
