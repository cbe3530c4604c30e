// Stand-in for the studio platform's contract of items ordered by their neighbours' ids.
namespace Garletor.Core.PluginFramework.Util
{
    public interface ITopologicalSortable
    {
        string Id { get; }

        /// <summary>The id of the item this one comes before, or null.</summary>
        string InsertBefore { get; }

        /// <summary>The id of the item this one comes after, or null.</summary>
        string InsertAfter { get; }
    }
}
