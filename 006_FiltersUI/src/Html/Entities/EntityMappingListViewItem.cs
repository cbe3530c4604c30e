/*
 * List view row for one entity mapping: the columns are the entity name, the character itself and
 * its decimal code, and the checkbox marks the mapping as active.
 */
using System.Windows.Forms;

namespace Filters.UI.Html.Entities
{
    class EntityMappingListViewItem: ListViewItem
    {
        private string _name;
        private char _char;

        public EntityMappingListViewItem(string name, char unicodeChar, bool isActive)
        {
            _name = name;
            _char = unicodeChar;

            this.Text = name;
            this.SubItems.Add(unicodeChar.ToString());
            // The implicit char-to-int conversion gives the UTF-16 code unit, so 'é' shows as 233.
            int intUnicodeChar = _char;
            this.SubItems.Add(intUnicodeChar.ToString());
            this.Checked = isActive;
        }

        public string EntityName { get
            {
                return _name;
            } set
            {
                _name = value;
                this.SubItems[0].Text = value;
            } }

        public char UnicodeChar
        {
            get
            {
                return _char;
            }
            set
            {
                _char = value;
                int intUnicodeChar = value;
                this.SubItems[1].Text = value.ToString();
                this.SubItems[2].Text = intUnicodeChar.ToString();
            }
        }
    }
}
