// Stand-in for the filters' entity mapping: an entity name and the character it stands for, on or off.
namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    public class EntityMapping
    {
        private EntityMapping()
        {
        }

        public EntityMapping(string name, char character, bool active)
        {
            Name = name;
            Char = character;
            Active = active;
        }

        public string Name { get; set; }

        public char Char { get; set; }

        public bool Active { get; set; }

        public int CharAsInt => Char;
    }
}
