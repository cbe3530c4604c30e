using System.Windows.Forms;

namespace Filters.UI.XmlShared.Controls
{
    /// <summary>
    /// The control of an XML settings page whose settings the file type sets by itself: it only tells so.
    /// </summary>
    public class AutomaticSettingsControl : UserControl
    {
        private readonly GroupBox _groupBox;
        private readonly Label _descriptionLabel;

        public AutomaticSettingsControl(string title, string description)
        {
            _descriptionLabel = new Label { Name = "descriptionLabel", Text = description, Dock = DockStyle.Fill, Padding = new Padding(4) };
            _groupBox = new GroupBox { Name = "groupBox", Text = title, Dock = DockStyle.Fill };
            _groupBox.Controls.Add(_descriptionLabel);
            Controls.Add(_groupBox);
            Name = GetType().Name;
            Size = new System.Drawing.Size(500, 160);
        }
    }
}
