/*
 * Holds the list of namespace rows behind a grid and moves them between the grid and
 * XmlNamespaceSettings. SetupGrid must run first: it creates the BindingSource and the two text
 * columns. After that, UpdateUI copies the settings' namespaces into a fresh list bound to that
 * source, and UpdateSettings copies the complete rows back. DoValidation checks the current row
 * through NamespaceMappingValidator only when its index or trimmed text has changed since the last
 * check, which is remembered in three fields. The remove helpers work only on a single selected
 * row and exclude the grid's last row.
 */
namespace Filters.UI.Xml2.NamespaceMapping
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Garletor.FileTypeSupport.Filters.Xml.Settings;

    public class NamespaceMappingControlBase
    {
        public BindingSource Source { get; private set; }
        private List<NamespaceMapping> _mappedNamespaces;
        private readonly NamespaceMappingValidator _namespaceMappingValidator;
        /// <summary>
        /// Index of the row last validated, with -1 meaning none. Together with the two trimmed
        /// values below it, this keeps the same unchanged row from being validated, and its message
        /// shown, twice in a row.
        /// </summary>
        private int _lastValidatedRow;
        private string _lastValidatedRowPrefix;
        private string _lastValidatedRowUri;

        public NamespaceMappingControlBase()
        {
            _mappedNamespaces = new List<NamespaceMapping>();
            _namespaceMappingValidator = new NamespaceMappingValidator();
        }

        public void SetupGrid(DataGridView grid)
        {
            Source = new BindingSource();

            grid.DataSource = Source;
            // Turning off AutoGenerateColumns means only the two added columns appear, not
            // IsDefaultUri or IsBeingEdited.
            grid.AutoGenerateColumns = false;

            AddPrefixColumn(grid);
            AddUriColumn(grid);

            _lastValidatedRow = -1;
        }

        private void AddUriColumn(DataGridView grid)
        {
            // DataPropertyName binds the column to NamespaceMapping.Uri, and the NullValue style
            // shows a click-here hint in cells whose Uri is null.
            var uriCol = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Uri",
                HeaderText = StringResources.UriColumnName,
                Name = "uriCol"
            };

            var uriDefaultCellStyle = new DataGridViewCellStyle
            {
                NullValue = StringResources.ClickHereToSetUri
            };

            uriCol.DefaultCellStyle = uriDefaultCellStyle;

            grid.Columns.Add(uriCol);
        }

        private void AddPrefixColumn(DataGridView grid)
        {
            // Bound to NamespaceMapping.Prefix. Because it is added before the URI column, it
            // appears as the left column, and its null cells show a hint text.
            var prefixCol = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Prefix",
                HeaderText = StringResources.PrefixColumnName
            };

            var prefixDefaultCellStyle = new DataGridViewCellStyle
            {
                NullValue = StringResources.ClickHereToSetPrefix
            };

            prefixCol.DefaultCellStyle = prefixDefaultCellStyle;

            grid.Columns.Add(prefixCol);
        }

        public void UpdateUI(XmlNamespaceSettings settings)
        {
            // A new list is built and the BindingSource is repointed to it, so the grid shows
            // exactly the namespaces of the settings passed in.
            _mappedNamespaces = new List<NamespaceMapping>();
            foreach (var xns in settings.Namespaces)
            {
                var mapping = new NamespaceMapping
                {
                    Prefix = xns.Prefix,
                    Uri = xns.Uri,
                    IsDefaultUri = xns.IsDefaultNamespace
                };
                _mappedNamespaces.Add(mapping);
            }
            Source.DataSource = _mappedNamespaces;
        }

        public void UpdateSettings(XmlNamespaceSettings settings)
        {
            // Any write from this control forces Manual usage, whatever mode the settings held
            // before.
            settings.NamespaceUsage = NamespaceUsage.Manual;
            // The settings' list is rebuilt from scratch, so rows deleted in the grid also
            // disappear from the settings.
            settings.Namespaces.Clear();
            foreach (var mapping in _mappedNamespaces)
            {
                // Rows missing a prefix or a URI are dropped without a message. Kept values are
                // trimmed, so " ns " and " urn:a " are stored as "ns" and "urn:a".
                if (!string.IsNullOrEmpty(mapping.Prefix) && !string.IsNullOrEmpty(mapping.Uri))
                {
                    var xns = new XmlNamespace(mapping.Prefix.Trim(), mapping.Uri.Trim(), mapping.IsDefaultUri);
                    settings.Namespaces.Add(xns);
                }
            }
        }

        public void DoValidation(DataGridView grid)
        {
            // Validation runs only for a bound row that is not the new-row placeholder and whose
            // index, trimmed prefix or trimmed URI differs from the last validated state. For
            // example, if row 2 was checked with prefix "a", re-entering it unchanged skips the
            // check, while editing the prefix to "b" runs it again.
            if (Source.Current is NamespaceMapping currentRow && grid.CurrentRow != null && !grid.CurrentRow.IsNewRow &&
                (_lastValidatedRow != grid.CurrentRow.Index || _lastValidatedRowPrefix != currentRow.Prefix?.Trim() ||
                 _lastValidatedRowUri != currentRow.Uri?.Trim()))
            {
                // The URI is checked only when the prefix passes, so at most one message box
                // appears per validation. ValidatePrefix also writes the trimmed prefix back into
                // the row.
                if (_namespaceMappingValidator.ValidatePrefix(currentRow, _mappedNamespaces))
                {
                    _namespaceMappingValidator.ValidateUri(currentRow, _mappedNamespaces);
                }

                // The state is recorded whether validation passed or not, so an invalid row is not
                // reported again until its values or the current row change.
                _lastValidatedRow = grid.CurrentCell.RowIndex;
                _lastValidatedRowPrefix = currentRow.Prefix?.Trim();
                _lastValidatedRowUri = currentRow.Uri?.Trim();
            }
        }

        private int GetSelectedRowIndex(DataGridView grid)
        {
            // Returns -1 unless exactly one row is selected, which covers both an empty selection
            // and a multi-row selection.
            return grid.SelectedRows.Count != 1 ? -1 : grid.SelectedRows[0].Index;
        }

        public bool GetRemoveStatusBasedOnSelection(DataGridView grid)
        {
            var idx = GetSelectedRowIndex(grid);
            // The grid's last row is excluded, and in an editable grid that is the empty new-row
            // line. For example, with RowCount 4, indexes 0 to 2 can be removed but index 3
            // cannot.
            return idx >= 0 && (idx < grid.RowCount - 1);
        }

        public void RemoveSelectedRow(DataGridView grid)
        {
            // Resetting the index makes the next DoValidation check whichever row becomes current,
            // even if its index and values match the last check.
            _lastValidatedRow = -1;
            if (GetRemoveStatusBasedOnSelection(grid))
            {
                // Removing through the BindingSource also removes the item from the bound list,
                // which UpdateSettings and ValidateInput read later.
                Source.RemoveAt(GetSelectedRowIndex(grid));
            }
        }

        public bool ValidateInput()
        {
            // Rows whose prefix and URI are both null or empty are ignored, so blank rows pass. A
            // row with only one of the two filled is still checked and rejected.
            var filteredNamespaces = _mappedNamespaces.Where(x => !string.IsNullOrEmpty(x.Prefix) || !string.IsNullOrEmpty(x.Uri));
            return _namespaceMappingValidator.AreAllValid(filteredNamespaces);
        }
    }

}
