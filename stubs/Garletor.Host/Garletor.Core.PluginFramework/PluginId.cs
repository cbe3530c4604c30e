// Stand-in for the studio platform's plug-in id: the plug-in's name; two ids are equal when their names are.
using System;

namespace Garletor.Core.PluginFramework
{
    public sealed class PluginId : IEquatable<PluginId>
    {
        public PluginId(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public bool Equals(PluginId other) => other != null && string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => Equals(obj as PluginId);

        public override int GetHashCode() => Id?.GetHashCode() ?? 0;

        public override string ToString() => Id;
    }
}
