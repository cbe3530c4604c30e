// Stand-in for the studio platform's ordering of plug-in items: each item after the one it names in InsertAfter and before the one in InsertBefore, otherwise in list order.
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.PluginFramework.Util
{
    public static class TopologicalSort<T> where T : class, ITopologicalSortable
    {
        public static void Sort(List<T> items)
        {
            var byId = new Dictionary<string, T>();
            foreach (var item in items.Where(i => i.Id != null))
            {
                if (!byId.ContainsKey(item.Id))
                {
                    byId[item.Id] = item;
                }
            }

            // Edges: a -> b means a comes first.
            var after = items.Distinct().ToDictionary(i => i, i => new List<T>());
            var incoming = items.Distinct().ToDictionary(i => i, i => 0);
            foreach (var item in after.Keys.ToList())
            {
                if (item.InsertAfter != null && byId.TryGetValue(item.InsertAfter, out var previous) && previous != item)
                {
                    after[previous].Add(item);
                    incoming[item]++;
                }
                if (item.InsertBefore != null && byId.TryGetValue(item.InsertBefore, out var next) && next != item)
                {
                    after[item].Add(next);
                    incoming[next]++;
                }
            }

            var order = new List<T>();
            var pending = items.Distinct().ToList();
            while (pending.Count > 0)
            {
                // The first item in list order with nothing left before it; on a cycle, the first item.
                var ready = pending.FirstOrDefault(i => incoming[i] == 0) ?? pending[0];
                pending.Remove(ready);
                order.Add(ready);
                foreach (var next in after[ready])
                {
                    incoming[next]--;
                }
            }

            // Duplicates keep their place behind the first occurrence.
            var result = new List<T>();
            foreach (var item in order)
            {
                result.AddRange(items.Where(i => i == item));
            }
            items.Clear();
            items.AddRange(result);
        }
    }
}
