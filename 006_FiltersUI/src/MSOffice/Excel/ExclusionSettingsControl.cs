/*
 * Shows and edits two string lists of an ExclusionSettings object that the control holds by
 * reference: excluded columns and excluded cell colours. Each add or remove changes the settings
 * list directly. UpdateUi then rebuilds both list boxes from the settings, so the lists on screen
 * always follow the settings. Settings must be assigned before any other member runs, because
 * every path reads _settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Filters.UI.Bilingual.Excel.Validators;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MSOffice.Excel
{
	/// <summary>
	/// Edits the Excel exclusions: the columns (letters) and the cell background colours whose
	/// cells are not extracted. A column is added through AddColumnForm (a valid column not
	/// listed yet), a colour through CustomColorForm (kept as RRGGBB, once). Changes go into the
	/// settings at once.
	/// </summary>
	public class ExclusionSettingsControl : UserControl, IFileTypeSettingsAware<ExclusionSettings>
	{
		/// <summary>
		/// AddColumnForm checks input through this validator's method, passed to it as a delegate.
		/// </summary>
		private readonly ColumnInputValidator _columnInputValidator = new ColumnInputValidator();
		private ExclusionSettings _settings;
		private GroupBox _columnsGroupBox;
		private ListBox _columnsListBox;
		private FlowLayoutPanel _columnButtonsPanel;
		private Button _addColumnButton;
		private Button _removeColumnButton;
		private GroupBox _colorsGroupBox;
		private ListBox _colorsListBox;
		private FlowLayoutPanel _colorButtonsPanel;
		private Button _addColorButton;
		private Button _removeColorButton;

		public ExclusionSettingsControl()
		{
			InitializeComponent();
		}

		public ExclusionSettings Settings
		{
			get { return _settings; }
			set
			{
				// The setter stores the object itself, not a copy, so later edits change the
				// caller's settings.
				_settings = value;
				UpdateUi();
			}
		}

		public void UpdateUi()
		{
			Fill(_columnsListBox, _settings.ExcludedColumns);
			Fill(_colorsListBox, _settings.ExcludedCellColors);
			// Refilling the list boxes drops their selections, so both Remove buttons end up
			// disabled until the user selects an item again.
			EnableButtons();
		}

		public void ResetUi()
		{
			UpdateUi();
		}

		private static void Fill(ListBox listBox, System.Collections.Generic.IEnumerable<string> values)
		{
			listBox.Items.Clear();
			foreach (var value in values)
			{
				listBox.Items.Add(value);
			}
		}

		private void EnableButtons()
		{
			_removeColumnButton.Enabled = _columnsListBox.SelectedItem != null;
			_removeColorButton.Enabled = _colorsListBox.SelectedItem != null;
		}

		private void _addColumnButton_Click(object sender, EventArgs e)
		{
			using (var form = new AddColumnForm())
			{
				form.Text = ExcelResources.AddColumn;
				form.IsColumnValid = _columnInputValidator.IsColumnValid;
				// AddColumn always reports success; the form uses these delegates to decide
				// validity and uniqueness before it calls it.
				form.IsColumnUnique = column => !_settings.ExcludedColumns.Contains(column);
				form.AddColumn = column =>
				{
					_settings.ExcludedColumns.Add(column);
					return true;
				};
				form.ShowDialog(this);
			}
			// The list is refreshed whatever the dialog returns, because AddColumn may already
			// have added columns.
			UpdateUi();
		}

		private void _removeColumnButton_Click(object sender, EventArgs e)
		{
			// Remove is enabled only while an item is selected, so SelectedItem is not null here.
			_settings.ExcludedColumns.Remove((string)_columnsListBox.SelectedItem);
			UpdateUi();
		}

		private void _addColorButton_Click(object sender, EventArgs e)
		{
			using (var form = new CustomColorForm())
			{
				form.InitializeColor(Color.Yellow);
				if (form.ShowDialog(this) != DialogResult.OK)
				{
					// On cancel the method returns before UpdateUi, since nothing changed.
					return;
				}
				// The text is upper-cased so that the same colour typed in different letter cases
				// is stored only once.
				var color = ColorUtils.ToRgb(form.CustomColor).ToUpperInvariant();
				if (!_settings.ExcludedCellColors.Contains(color))
				{
					_settings.ExcludedCellColors.Add(color);
				}
			}
			UpdateUi();
		}

		private void _removeColorButton_Click(object sender, EventArgs e)
		{
			_settings.ExcludedCellColors.Remove((string)_colorsListBox.SelectedItem);
			UpdateUi();
		}

		/// <summary>Each colour is shown on its own colour.</summary>
		private void _colorsListBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			// A negative index is passed when there is no item to draw, so only the background is
			// painted.
			if (e.Index < 0)
			{
				return;
			}
			var text = (string)_colorsListBox.Items[e.Index];
			// The swatch is 24 px wide and inset 2 px; with ItemHeight 18 it is 14 px tall, and
			// the text starts at X + 30.
			var swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 24, e.Bounds.Height - 4);
			using (var brush = new SolidBrush(ColorUtils.FromRgb(text)))
			{
				e.Graphics.FillRectangle(brush, swatch);
			}
			TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(swatch.Right + 4, e.Bounds.Y), e.ForeColor);
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// The list box is added before the button panel, so the right-docked panel is laid out
		/// first and the list fills the rest.
		/// </summary>
		private static GroupBox Group(string name, string text, ListBox listBox, FlowLayoutPanel buttons, params Button[] buttonList)
		{
			var groupBox = new GroupBox { Dock = DockStyle.Top, Height = 150, Name = name, Padding = new Padding(6), Text = text };
			listBox.Dock = DockStyle.Fill;
			listBox.IntegralHeight = false;
			buttons.AutoSize = true;
			buttons.Dock = DockStyle.Right;
			buttons.FlowDirection = FlowDirection.TopDown;
			buttons.Controls.AddRange(buttonList);
			groupBox.Controls.Add(listBox);
			groupBox.Controls.Add(buttons);
			return groupBox;
		}

		private void InitializeComponent()
		{
			_columnsListBox = new ListBox { Name = "_columnsListBox" };
			_columnButtonsPanel = new FlowLayoutPanel { Name = "_columnButtonsPanel" };
			_addColumnButton = new Button { Name = "_addColumnButton", Text = "Add..." };
			_removeColumnButton = new Button { Name = "_removeColumnButton", Text = "Remove" };
			_colorsListBox = new ListBox { DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 18, Name = "_colorsListBox" };
			_colorButtonsPanel = new FlowLayoutPanel { Name = "_colorButtonsPanel" };
			_addColorButton = new Button { Name = "_addColorButton", Text = "Add..." };
			_removeColorButton = new Button { Name = "_removeColorButton", Text = "Remove" };
			_addColumnButton.Click += _addColumnButton_Click;
			_removeColumnButton.Click += _removeColumnButton_Click;
			_addColorButton.Click += _addColorButton_Click;
			_removeColorButton.Click += _removeColorButton_Click;
			_columnsListBox.SelectedIndexChanged += (sender, e) => EnableButtons();
			_colorsListBox.SelectedIndexChanged += (sender, e) => EnableButtons();
			_colorsListBox.DrawItem += _colorsListBox_DrawItem;
			_columnsGroupBox = Group("_columnsGroupBox", "Exclude columns", _columnsListBox, _columnButtonsPanel, _addColumnButton, _removeColumnButton);
			_colorsGroupBox = Group("_colorsGroupBox", "Exclude cells with the background colour", _colorsListBox, _colorButtonsPanel, _addColorButton, _removeColorButton);
			SuspendLayout();
			// Docked controls are laid out from the last added.
			Controls.Add(_colorsGroupBox);
			Controls.Add(_columnsGroupBox);
			Name = "ExclusionSettingsControl";
			Size = new Size(520, 320);
			ResumeLayout(false);
		}
	}
}
