/*
 * Lets a host read and set element and attribute names, receive attribute text changes, and set
 * anchoring or docking without knowing the concrete control type.
 */
using System;
using System.Windows.Forms;

namespace Filters.UI.Xml2.Parser
{
    public interface INameSelectionControl
    {
        string GetElementName();
        void SetElementName(string value);
        string GetAttributeName();
        void SetAttributeName(string value);
        event Action<string> AttributeNameTextChanged;

        void SetAnchor(AnchorStyles anchorStyles);
        void SetDock(DockStyle dockStyle);
    }
}
