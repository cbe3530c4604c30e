using System.Windows.Forms;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// A text box that only shows a value the form sets (such as a formatting description): read-only, and not a tab
    /// stop.
    /// </summary>
    public class ReadOnlyTextBox : TextBox
    {
        public ReadOnlyTextBox()
        {
            ReadOnly = true;
            TabStop = false;
        }
    }
}
