// Stand-in for the studio platform's font formatting dialog: edits the font name, size, text colour and the bold,
// italic and underline switches of a formatting group (an empty field or cleared box leaves that formatting out), and describes it in a line of text.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting
{
    public class FontFormattingForm : Form
    {
        private static readonly string[] TextItems = { "FontName", "FontSize", "TextColor" };
        private static readonly string[] SwitchItems = { "Bold", "Italic", "Underline" };
        private readonly Dictionary<string, Control> _fields = new Dictionary<string, Control>();

        public FontFormattingForm()
        {
            Text = "Font Formatting";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            foreach (var name in TextItems)
            {
                table.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(_fields[name] = new TextBox { Name = name, Width = 200 });
            }
            foreach (var name in SwitchItems)
            {
                table.Controls.Add(new Label());
                table.Controls.Add(_fields[name] = new CheckBox { Name = name, Text = name, AutoSize = true });
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(320, 240);
        }

        public void SetFormatSettings(IDictionary<string, string> formattingItems)
        {
            foreach (var name in TextItems)
            {
                _fields[name].Text = formattingItems.TryGetValue(name, out var value) ? value : string.Empty;
            }
            foreach (var name in SwitchItems)
            {
                ((CheckBox)_fields[name]).Checked = formattingItems.TryGetValue(name, out var value) && bool.TryParse(value, out var on) && on;
            }
        }

        public List<IFormattingItem> GetFormatSettings() =>
            TextItems.Where(name => _fields[name].Text.Trim().Length > 0).Select(name => (IFormattingItem)new Item(name, _fields[name].Text.Trim()))
                .Concat(SwitchItems.Where(name => ((CheckBox)_fields[name]).Checked).Select(name => new Item(name, "True")))
                .ToList();

        /// <summary>The formatting as one line of text, e.g. "FontName: Arial, Bold".</summary>
        public string GetFormattingDescription() =>
            string.Join(", ", GetFormatSettings().Select(item => item.StringValue == "True" ? item.FormattingName : item.FormattingName + ": " + item.StringValue));

        private sealed class Item : IFormattingItem
        {
            public Item(string formattingName, string stringValue)
            {
                FormattingName = formattingName;
                StringValue = stringValue;
            }

            public string FormattingName { get; }

            public string StringValue { get; }
        }
    }
}
