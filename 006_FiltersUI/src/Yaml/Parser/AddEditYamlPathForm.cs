/*
 * Edits a YAML parser rule in a dialog and returns a new ParserRule. The rule is built from the
 * trimmed path, the context type mapped back from its display name, and the trimmed sibling name.
 * The constructor fills the context list and, when editing, copies the rule's values in. OK runs
 * the caller's pathExists check on the trimmed path and closes the dialog only when no error is
 * found.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Yaml.Settings;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;

namespace Filters.UI.Yaml.Parser
{
	/// <summary>
	/// Adds or edits a YAML parser rule: the path, the context type of its text and the sibling
	/// key that names the segment. OK keeps the dialog open, the reason shown beside the path,
	/// on an empty path or on one that another rule has (the caller's check).
	/// </summary>
	public class AddEditYamlPathForm : Form
	{
		private readonly Func<string, bool> _pathExists;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _pathLabel;
		private TextBox _pathTextBox;
		private Label _contextLabel;
		private ComboBox _contextComboBox;
		private Label _sidSiblingLabel;
		private TextBox _sidSiblingTextBox;
		private Button _okButton;
		private Button _cancelButton;
		private ErrorProvider _errorProvider;

		public AddEditYamlPathForm(ParserRule parserRule, Func<string, bool> pathExists)
		{
			// Stored before InitializeComponent wires up the OK handler that calls it.
			_pathExists = pathExists;
			InitializeComponent();
			Text = parserRule == null ? StringResources.AddYamlPath : StringResources.EditYamlPath;
			_contextComboBox.Items.AddRange(Constants.StandardContextTypeDisplayNames.Value.Values.Distinct().Cast<object>().ToArray());
			// Index 0 gives a new rule the first context type; for an edited rule the rule's own
			// context replaces it below.
			_contextComboBox.SelectedIndex = 0;
			if (parserRule != null)
			{
				_pathTextBox.Text = parserRule.Path;
				// The combo box is editable, so its Text is set from the display name rather than
				// by index. GetParserRule maps that text back to a context type.
				_contextComboBox.Text = Helpers.GetDisplayNameForContextType(parserRule.ContextInformation);
				_sidSiblingTextBox.Text = parserRule.SidSiblingName;
			}
		}

		/// <summary>The rule as entered.</summary>
		public ParserRule GetParserRule()
		{
			return new ParserRule
			{
				Path = _pathTextBox.Text.Trim(),
				ContextInformation = Helpers.GetContextTypeFromDisplayName(_contextComboBox.Text),
				SidSiblingName = _sidSiblingTextBox.Text.Trim()
			};
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			var path = _pathTextBox.Text.Trim();
			// The empty check comes first, so pathExists is never asked about an empty path.
			var error = path.Length == 0 ? StringResources.EmtpyTextFieldsDialogTitle : _pathExists(path) ? StringResources.DuplicateYamlPath : string.Empty;
			_errorProvider.SetError(_pathTextBox, error);
			if (error.Length == 0)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_errorProvider = new ErrorProvider { ContainerControl = this };
			_pathLabel = new Label { Anchor = AnchorStyles.Left, AutoSize = true, Name = "_pathLabel", Text = "YAML path:" };
			_pathTextBox = new TextBox { Dock = DockStyle.Fill, Name = "_pathTextBox" };
			_contextLabel = new Label { Anchor = AnchorStyles.Left, AutoSize = true, Name = "_contextLabel", Text = "Context:" };
			_contextComboBox = new ComboBox { Dock = DockStyle.Fill, Name = "_contextComboBox" };
			_sidSiblingLabel = new Label { Anchor = AnchorStyles.Left, AutoSize = true, Name = "_sidSiblingLabel", Text = "Segment ID from sibling:" };
			_sidSiblingTextBox = new TextBox { Dock = DockStyle.Fill, Name = "_sidSiblingTextBox" };
			_okButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new System.Drawing.Point(254, 124), Name = "_okButton", Text = "OK" };
			_cancelButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(338, 124), Name = "_cancelButton", Text = "Cancel" };
			_okButton.Click += _okButton_Click;
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			_tableLayoutPanel.AutoSize = true;
			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_pathLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_pathTextBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_contextLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_contextComboBox, 1, 1);
			_tableLayoutPanel.Controls.Add(_sidSiblingLabel, 0, 2);
			_tableLayoutPanel.Controls.Add(_sidSiblingTextBox, 1, 2);
			_tableLayoutPanel.Dock = DockStyle.Top;
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_tableLayoutPanel.Padding = new Padding(8);
			AcceptButton = _okButton;
			CancelButton = _cancelButton;
			ClientSize = new System.Drawing.Size(424, 158);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
			Controls.Add(_tableLayoutPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddEditYamlPathForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
