// Stand-in for the filters' entity sets of a settings object, in order, found by name.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    public class EntitySetCollection : List<EntitySet>
    {
        /// <summary>The set of that name, or null.</summary>
        public EntitySet this[string name] => Find(s => s.Name == name);

        public IEnumerable<EntitySet> Values => this;
    }
}
