/*
 * Edits a structure rule's context entries in a four-column grid. The property setter loads rows
 * from an XmlContextProperties, and the getter builds a new object from the grid on every read, so
 * edits reach the caller only through the getter.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// The context entries of a structure rule, one grid row each (type, name, code, description). A row without a
    /// name is left out of the properties.
    /// </summary>
    public class ContextInformationPropertiesControl : UserControl
    {
        private DataGridView _contextGrid;

        public ContextInformationPropertiesControl()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlContextProperties XmlContextProperties
        {
            get
            {
                // Commits a cell that is still being edited, so its value is included.
                _contextGrid.EndEdit();
                var properties = new XmlContextProperties();
                foreach (DataGridViewRow row in _contextGrid.Rows)
                {
                    // Cell indexes follow the column order built in InitializeComponent: type,
                    // name, code, description. A row with a blank name is dropped, so a row
                    // holding only a code is lost.
                    if (row.IsNewRow || string.IsNullOrWhiteSpace(row.Cells[1].Value as string))
                    {
                        continue;
                    }
                    // Values are trimmed, and an empty cell stays null.
                    properties.Items.Add(new XmlContextProperty
                    {
                        ContextType = (row.Cells[0].Value as string)?.Trim(),
                        DisplayName = ((string)row.Cells[1].Value).Trim(),
                        DisplayCode = (row.Cells[2].Value as string)?.Trim(),
                        Description = (row.Cells[3].Value as string)?.Trim()
                    });
                }
                return properties;
            }
            set
            {
                _contextGrid.Rows.Clear();
                // Setting null just empties the grid.
                foreach (var item in (value ?? new XmlContextProperties()).Items)
                {
                    _contextGrid.Rows.Add(item.ContextType, item.DisplayName, item.DisplayCode, item.Description);
                }
            }
        }

        private void InitializeComponent()
        {
            _contextGrid = new DataGridView();
            ((ISupportInitialize)_contextGrid).BeginInit();
            SuspendLayout();
            // _contextGrid
            _contextGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _contextGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            _contextGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _contextGrid.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn { Name = "ContextType", HeaderText = "Type" },
                new DataGridViewTextBoxColumn { Name = "DisplayName", HeaderText = "Name" },
                new DataGridViewTextBoxColumn { Name = "DisplayCode", HeaderText = "Code" },
                new DataGridViewTextBoxColumn { Name = "Description", HeaderText = "Description" }
            });
            _contextGrid.Dock = DockStyle.Fill;
            _contextGrid.Name = "_contextGrid";
            _contextGrid.RowHeadersVisible = false;
            // ContextInformationPropertiesControl
            Controls.Add(_contextGrid);
            Name = "ContextInformationPropertiesControl";
            Size = new System.Drawing.Size(460, 90);
            ((ISupportInitialize)_contextGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
