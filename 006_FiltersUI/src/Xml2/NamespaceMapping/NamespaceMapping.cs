/*
 * One editable row of the namespace grid, holding a prefix, a URI and a default-namespace flag.
 * Its IEditableObject calls only toggle IsBeingEdited, and CancelEdit, like EndEdit, leaves Prefix
 * and Uri as they are.
 */
using System.ComponentModel;

namespace Filters.UI.Xml2.NamespaceMapping
{
    public class NamespaceMapping : IEditableObject
    {
        public string Prefix { get; set; }
        public string Uri { get; set; }

        public bool IsDefaultUri { get; set; }
        public bool IsBeingEdited { get; set; }

        public void BeginEdit()
        {
            this.IsBeingEdited = true;
        }
        public void EndEdit()
        {
            this.IsBeingEdited = false;
        }
        public void CancelEdit()
        {
            this.IsBeingEdited = false;
        }
    }
}
