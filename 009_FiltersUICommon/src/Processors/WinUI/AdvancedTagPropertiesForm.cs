/*
 * Dialog that shows a tag match rule's soft-break, word-stop, can-hide, text-equivalent and
 * segmentation-hint settings and exposes each of them as a read/write property. The constructor
 * fills the hint drop-down, preselects MayExclude, then copies the rule's values into the
 * controls. The rule's hint replaces that default when it matches an item. The tag type set before
 * the form loads decides whether the can-hide box or the text-equivalent box is editable. The rule
 * is only read here; callers take results back through the properties.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;

namespace Filters.UI.Common.Processors.WinUI
{
    public partial class AdvancedTagPropertiesForm : Form
    {
		private readonly MatchRule _rule;
		/// <summary>
		/// Set to StartTag in the constructor and read only by the Load handler, so setting TagType
		/// after the form has loaded does not change which controls are enabled.
		/// </summary>
		private MatchRule.TagTypeOption _tagType;

		public AdvancedTagPropertiesForm(MatchRule rule)
		{
			InitializeComponent();
			_rule = rule;
			_tagType = MatchRule.TagTypeOption.StartTag;
            // Items are SegmentationHintComboItem objects; DisplayMember makes the list show their
            // DisplayValue text rather than the type name that ToString would give.
            _segmentationHintComboBox.DisplayMember = "DisplayValue";
            var segmentationHintComboItems = new SegmentationHintComboItems();
			foreach (var segmentationHintComboItem in segmentationHintComboItems)
			{
				_segmentationHintComboBox.Items.Add(segmentationHintComboItem);
			}

			// Preselects MayExclude as a fallback, so an item is selected even when the rule's
			// hint matches none of the four.
			foreach (var comboItem in _segmentationHintComboBox.Items)
			{
				if (((SegmentationHintComboItem)comboItem).SegmentationHint == SegmentationHint.MayExclude)
				{
					_segmentationHintComboBox.SelectedItem = comboItem;
				}
			}

			// Must run after the combo is filled, because it looks up the item whose hint equals
			// the rule's.
			ApplySettings();
		}

        /// <summary>
        /// Fixed list of the four selectable hints in display order, with labels taken from the
        /// string resources.
        /// </summary>
        private class SegmentationHintComboItems : List<SegmentationHintComboItem>
        {
            public SegmentationHintComboItems()
            {
                Add(new SegmentationHintComboItem { DisplayValue = StringResources.SegmentationHint_Include, SegmentationHint = SegmentationHint.Include });
                Add(new SegmentationHintComboItem { DisplayValue = StringResources.SegmentationHint_IncludeWithText, SegmentationHint = SegmentationHint.IncludeWithText });
                Add(new SegmentationHintComboItem { DisplayValue = StringResources.SegmentationHint_Exclude, SegmentationHint = SegmentationHint.Exclude });
                Add(new SegmentationHintComboItem { DisplayValue = StringResources.SegmentationHint_MayExclude, SegmentationHint = SegmentationHint.MayExclude });
            }
        }

        private sealed class SegmentationHintComboItem
        {
            public string DisplayValue { get; set; }

            public SegmentationHint SegmentationHint { get; set; }
        }

        #region Public Members

        /// <summary>
        /// Write-only; the value is used when the Load handler enables or disables controls.
        /// </summary>
        public MatchRule.TagTypeOption TagType
        {
			set
            {
                _tagType = value;
            }
        }

        public bool IsSoftBreak
        {
            get
            {
                return _IsSoftBreakCheckBox.Checked;
            }
            set
            {
                _IsSoftBreakCheckBox.Checked = value;
            }
        }

        public bool IsWordStop
        {
            get
            {
                return _IsWordStopCheckBox.Checked;
            }
            set
            {
                _IsWordStopCheckBox.Checked = value;
            }
        }

        public bool CanHide
        {
            get
            {
                return _CanHideCheckBox.Checked;
            }
            set
            {
                _CanHideCheckBox.Checked = value;
            }
        }

		public string TextEquivalent
		{
			get
			{
				return _TextEquivalentTextBox.Text;
			}
			set
			{
				_TextEquivalentTextBox.Text = value;
			}
		}

	    /// <summary>
	    /// The getter reads the selected item; the setter selects the matching item and leaves the
	    /// current selection unchanged when no item matches.
	    /// </summary>
	    public SegmentationHint SegmentationHint
	    {
		    get { return GetSegmentationHint(); }
		    set
		    {
                for (int i = 0;i < _segmentationHintComboBox.Items.Count; i++)
                {
                    var comboItem = _segmentationHintComboBox.Items[i];
                    if (((SegmentationHintComboItem)comboItem).SegmentationHint == value)
                    {
                        _segmentationHintComboBox.SelectedItem = comboItem;
                    }
                }
            }
	    }

        #endregion

        #region Private Members

        /// <summary>
        /// Relies on an item being selected, which the constructor ensures before any caller can
        /// read the property.
        /// </summary>
        private SegmentationHint GetSegmentationHint()
        {
            return ((SegmentationHintComboItem)_segmentationHintComboBox.SelectedItem).SegmentationHint;
        }

        /// <summary>
        /// Copies the rule's values into the controls and selects the first combo item whose hint
        /// matches the rule's; without a match the MayExclude default stays.
        /// </summary>
        private void ApplySettings()
        {
            _IsSoftBreakCheckBox.Checked = _rule.IsSoftBreak;
            _IsWordStopCheckBox.Checked = _rule.IsWordStop;
            _CanHideCheckBox.Checked = _rule.CanHide;
			_TextEquivalentTextBox.Text = _rule.TextEquivalent;
            foreach (var comboItem in  _segmentationHintComboBox.Items)
            {
                if (((SegmentationHintComboItem) comboItem).SegmentationHint == _rule.SegmentationHint)
                {
                    _segmentationHintComboBox.SelectedItem = comboItem;
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// A start tag gets an editable text equivalent and a disabled can-hide box. Any other tag
        /// type gets the reverse.
        /// </summary>
        private void AdvancedTagPropertiesForm_Load(object sender, EventArgs e)
        {
			if (_tagType == MatchRule.TagTypeOption.StartTag)
			{
				_CanHideCheckBox.Enabled = false;
				_TextEquivalentTextBox.Enabled = true;
			}
			else
			{
				_CanHideCheckBox.Enabled = true;
				_TextEquivalentTextBox.Enabled = false;
			}
        }
    }
}
