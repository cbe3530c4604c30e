using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	/// <summary>
	/// Grid of the attributes of a quick tag element: one row per name and value; the last (new)
	/// row adds one, a row with neither name nor value is left out.
	/// </summary>
	public class AttributeGridControl : UserControl
	{
		private readonly DataGridView _grid;

		public AttributeGridControl()
		{
			_grid = new DataGridView
			{
				Name = "_grid",
				Dock = DockStyle.Fill,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
				RowHeadersVisible = false,
				AllowUserToResizeRows = false
			};
			_grid.Columns.Add("NameColumn", StringResources.AttributeGridControl_Name);
			_grid.Columns.Add("ValueColumn", StringResources.AttributeGridControl_Value);
			Controls.Add(_grid);
		}

		public IEnumerable<QuickTagAttributeData> Attributes
		{
			get
			{
				_grid.EndEdit();
				return _grid.Rows.Cast<DataGridViewRow>()
					.Where(row => !row.IsNewRow)
					.Select(row => new QuickTagAttributeData((string)row.Cells[0].Value ?? string.Empty, (string)row.Cells[1].Value ?? string.Empty))
					.Where(attribute => attribute.Name.Length > 0 || attribute.Value.Length > 0)
					.ToList();
			}
			set
			{
				_grid.Rows.Clear();
				foreach (var attribute in value ?? Enumerable.Empty<QuickTagAttributeData>())
				{
					_grid.Rows.Add(attribute.Name, attribute.Value);
				}
			}
		}

		/// <summary>
		/// Selects the first row with this attribute name.
		/// </summary>
		public void SelectAttribute(string name)
		{
			var row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !r.IsNewRow && (string)r.Cells[0].Value == name);
			if (row != null)
			{
				_grid.CurrentCell = row.Cells[0];
			}
		}
	}
}
