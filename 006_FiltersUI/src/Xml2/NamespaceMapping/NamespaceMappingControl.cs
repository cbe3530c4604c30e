/*
 * A user control that shows the namespace mapping grid and hands its data work to a
 * NamespaceMappingControlBase created in the constructor. Assigning Settings redraws the control
 * through UpdateUI. In PreserveAll mode the grid, remove button and description are hidden and a
 * not-available label is shown in their place. Grid events validate the current row and recompute
 * whether the remove button is enabled. UpdateSettings writes the grid rows back into the
 * settings, and ValidateInput commits any open cell edit before the base checks every filled row.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.NamespaceMapping
{
    using System;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using System.Windows.Forms;

    public partial class NamespaceMappingControl : UserControl, IFileTypeSettingsAware<XmlNamespaceSettings>
    {
        private XmlNamespaceSettings _xmlNamespaceSettings;
        private readonly NamespaceMappingControlBase _controlBase;

        public XmlNamespaceSettings Settings
        {
            get { return _xmlNamespaceSettings; }
            set
            {
                _xmlNamespaceSettings = value;
                // The setter refreshes the grid at once, so assigning a settings object replaces
                // the rows currently shown with that object's namespaces.
                UpdateUI();
            }
        }


        public NamespaceMappingControl()
        {
            InitializeComponent();
            _controlBase = new NamespaceMappingControlBase();
            // SetupGrid has to run after InitializeComponent, because it binds to and adds columns
            // on the grid that the designer code creates.
            _controlBase.SetupGrid(mappedNamespacesGrid);
        }

        public void UpdateSettings()
        {
            // if not preserve all namespaces mode, since that mode doesn't support user changes
            if (Settings?.NamespaceUsage != NamespaceUsage.PreserveAll)
            {
                // Besides copying the rows, the base switches the settings' usage mode to Manual.
                _controlBase.UpdateSettings(Settings);
            }
        }

        public void UpdateUI()
        {
            if (Settings?.NamespaceUsage == NamespaceUsage.PreserveAll)
            {
                mappedNamespacesGrid.Hide();
                removeButton.Hide();
                descriptionLabel.Hide();
                notAvailableLabel.Show();
            }
            else
            {
                mappedNamespacesGrid.Show();
                removeButton.Show();
                descriptionLabel.Show();
                notAvailableLabel.Hide();
                // The base rebuilds its row list from Settings.Namespaces and rebinds the grid to
                // that list.
                _controlBase.UpdateUI(Settings);
            }
        }

        private void mappedNamespacesGrid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            _controlBase.DoValidation(mappedNamespacesGrid);
            UpdateRemoveButtonStatus();
        }

        private void mappedNamespacesGrid_SelectionChanged(object sender, EventArgs e)
        {
            UpdateRemoveButtonStatus();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            _controlBase.RemoveSelectedRow(mappedNamespacesGrid);
        }

        private void mappedNamespacesGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passing true selects the cell's whole text, so one click on a cell is enough to
            // start typing over its value.
            mappedNamespacesGrid.BeginEdit(true);
        }

        private void mappedNamespacesGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // A mouse release on anything other than a cell, such as a header or the empty grid
            // area, commits the open edit and validates the current row without the user having to
            // leave it.
            if (mappedNamespacesGrid.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
            {
                mappedNamespacesGrid.EndEdit();
                UpdateRemoveButtonStatus();
                _controlBase.DoValidation(mappedNamespacesGrid);
            }
        }

        private void UpdateRemoveButtonStatus()
        {
            removeButton.Enabled = _controlBase.GetRemoveStatusBasedOnSelection(mappedNamespacesGrid);
        }

        public bool ValidateInput()
        {
            mappedNamespacesGrid.EndEdit(); // final validation
            // The base skips rows whose prefix and URI are both empty, so a blank row does not
            // block saving.
            return _controlBase.ValidateInput();
        }
    }

}
