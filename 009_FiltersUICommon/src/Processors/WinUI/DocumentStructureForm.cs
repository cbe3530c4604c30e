/*
 * Dialog for choosing a document structure type, either from the standard context types in a
 * drop-down list or as free text. The radio button decides which input is enabled, and
 * SelectedStructureInfo returns either the key of the chosen standard entry or the custom text.
 */
using System;

using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Filters.UI.Common.Processors.WinUI
{
    public partial class DocumentStructureForm : Form
    {
		/// <summary>
		/// Combo item pairing a display name with its structure key; ToString supplies the text the
		/// combo shows.
		/// </summary>
		class StructureInfoType
		{
			public StructureInfoType(string name, string structureType)
			{
				Name = name;
				StructureType = structureType;
			}

			public string Name
			{
				get;
				private set;
			}

			public string StructureType
			{
				get;
				private set;
			}

			public override string ToString()
			{
				return Name;
			}
		}

        public DocumentStructureForm()
        {
            InitializeComponent();

			foreach (var si in StandardContextTypes.StandardContextData)
			{
				var sit = new StructureInfoType(si.Value.Name, si.Key);
				_standardStructureComboBox.Items.Add(sit);
			}
			// Selecting index 0 needs at least one standard entry.
			_standardStructureComboBox.SelectedIndex = 0;

			_customStructureTextBox.Enabled = false;
        }

		public string SelectedStructureInfo
		{
			get
			{
				if (_useStandardStructureRadio.Checked)
				{
					var selectedIndex = _standardStructureComboBox.SelectedIndex;
					if (selectedIndex >= 0)
					{
						var sit = _standardStructureComboBox.Items[selectedIndex] as StructureInfoType;
						if (sit != null)
						{
							return sit.StructureType;
						}
					}
					// Reached only when no item is selected or the item is not a
					// StructureInfoType.
					return _standardStructureComboBox.Text;
				}

				return _customStructureTextBox.Text;
			}
		}
		
        private void _useStandardStructureRadio_CheckedChanged(object sender, EventArgs e)
        {
			_standardStructureComboBox.Enabled = _useStandardStructureRadio.Checked;
			_customStructureTextBox.Enabled = !_useStandardStructureRadio.Checked;
        }
    }
}
