// Stand-in for the filters' entity set: a named set of entity mappings (a default set of the filter, or a custom
// one), on or off as a whole.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    public class EntitySet
    {
        private EntitySet()
        {
        }

        public EntitySet(string name, bool isDefault, bool active)
        {
            Name = name;
            IsDefault = isDefault;
            Active = active;
        }

        public string Name { get; set; }

        public bool Active { get; set; }

        public bool IsDefault { get; set; }

        public bool ApplyOverrides { get; set; }

        public List<EntityMapping> Mappings { get; } = new List<EntityMapping>();

        public IEnumerable<KeyValuePair<string, EntityMapping>> EntityMappingsByName =>
            Mappings.OrderBy(m => m.Name, StringComparer.Ordinal).Select(m => new KeyValuePair<string, EntityMapping>(m.Name, m));

        public IEnumerable<EntityMapping> ActiveMappings => Mappings.Where(m => m.Active);

        /// <summary>The mapping of that name, or null.</summary>
        public EntityMapping this[string name] => Mappings.Find(m => m.Name == name);

        /// <summary>Adds the mapping, in place of one with the same name.</summary>
        public void AddEntityMapping(EntityMapping mapping)
        {
            Mappings.RemoveAll(m => m.Name == mapping.Name);
            Mappings.Add(mapping);
        }

        public void ClearEntityMappings() => Mappings.Clear();
    }
}
