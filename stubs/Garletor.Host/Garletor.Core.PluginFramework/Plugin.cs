// Stand-in for the studio platform's plug-in: here a loaded assembly that declares extensions, named by the assembly.
namespace Garletor.Core.PluginFramework
{
    public class Plugin : IPlugin
    {
        public Plugin(PluginId id)
        {
            Id = id;
        }

        public PluginId Id { get; }

        public override bool Equals(object obj) => obj is IPlugin plugin && Id.Equals(plugin.Id);

        public override int GetHashCode() => Id.GetHashCode();

        public override string ToString() => Id.ToString();
    }
}
