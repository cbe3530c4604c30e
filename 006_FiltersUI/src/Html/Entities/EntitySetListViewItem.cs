/*
 * List view row for one entity set: display name in the first column, set type in the second,
 * checkbox for active. Only the type can change after construction.
 */
using System.Windows.Forms;

namespace Filters.UI.Html.Entities
{
    class EntitySetListViewItem : ListViewItem
    {
        private string _type;

        public EntitySetListViewItem(string setId, string setDisplayName, string setType, bool isActive)
        {
            EntitySetId = setId;
            EntitySetDisplayName = setDisplayName;
            _type = setType;

            this.Text = setDisplayName;
            this.SubItems.Add(setType);

            this.Checked = isActive;

        }

        public string EntitySetId { get; }

        public string EntitySetDisplayName { get; }

        public string EntitySetType { get
            {
                return _type;
            } set
            {
                _type = value;
                this.SubItems[1].Text = _type;
            } }
    }
}
