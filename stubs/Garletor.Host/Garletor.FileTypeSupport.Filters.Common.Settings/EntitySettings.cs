// Stand-in for the filters' entity settings: whether entities are converted to characters, and the entity sets
// that say which; the defaults are the filter's default sets.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    public class EntitySettings : FileTypeSettingsBase
    {
        public bool ConvertEntities { get; set; } = true;

        public EntitySetCollection EntitySets { get; } = new EntitySetCollection();

        public virtual void PopulateDefaultEntitySets()
        {
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            PopulateDefaultEntitySets();
        }
    }
}
