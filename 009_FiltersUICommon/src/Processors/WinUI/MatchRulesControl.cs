/*
 * Shows match rules with one row per rule and the rule object in the row's Tag, and changes the
 * given list directly. Add appends a new rule after its dialog returns OK. Edit changes the
 * selected rule in place. Remove deletes the selected rules. Each of these rebuilds all rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Filters.UI.Common.Shared.Behaviors;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.Common.Processors.WinUI
{
	/// <summary>
	/// Lists the regex match rules and adds, edits and removes them in the given list itself.
	/// </summary>
	public class MatchRulesControl : UserControl
	{
		/// <summary>
		/// Starts empty, so UpdateControl works before MatchRules is set.
		/// </summary>
		private IList<MatchRule> _matchRules = new List<MatchRule>();
		private ListView _rulesListView;
		private FlowLayoutPanel _buttonsPanel;
		private Button _addButton;
		private Button _editButton;
		private Button _removeButton;

		public MatchRulesControl()
		{
			InitializeComponent();
			SelectionDependentButtons.Attach(_rulesListView, _editButton, _removeButton);
		}

		public IList<MatchRule> MatchRules
		{
			get { return _matchRules; }
			set
			{
				// The list is kept by reference, not copied, so edits here change the caller's
				// list.
				_matchRules = value;
				UpdateControl();
			}
		}

		public void UpdateControl()
		{
			_rulesListView.Items.Clear();
			foreach (var rule in _matchRules)
			{
				var isTagPair = rule.TagType == MatchRule.TagTypeOption.TagPair;
				var item = new ListViewItem(isTagPair ? StringResources.MatchRule_TagPair : StringResources.MatchRule_Placeholder) { Tag = rule };
				item.SubItems.Add(rule.StartTagRegexValue);
				item.SubItems.Add(isTagPair ? rule.EndTagRegexValue : string.Empty);
				item.SubItems.Add(isTagPair && rule.ContentTranslatable ? StringResources.MatchRule_Yes : string.Empty);
				_rulesListView.Items.Add(item);
			}
		}

		private void _addButton_Click(object sender, EventArgs e)
		{
			var rule = new MatchRule();
			using (var form = new MatchRuleForm(rule))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					_matchRules.Add(rule);
					UpdateControl();
				}
			}
		}

		private void _editButton_Click(object sender, EventArgs e)
		{
			// Also reached by double-click; it takes only the first selected row.
			var rule = (MatchRule)_rulesListView.SelectedItems[0].Tag;
			using (var form = new MatchRuleForm(rule))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					UpdateControl();
				}
			}
		}

		private void _removeButton_Click(object sender, EventArgs e)
		{
			// Iterates the list view's selection while removing from _matchRules, then rebuilds
			// the rows once.
			foreach (ListViewItem item in _rulesListView.SelectedItems)
			{
				_matchRules.Remove((MatchRule)item.Tag);
			}
			UpdateControl();
		}

		private void InitializeComponent()
		{
			_rulesListView = new ListView();
			_buttonsPanel = new FlowLayoutPanel();
			_addButton = new Button();
			_editButton = new Button();
			_removeButton = new Button();
			_buttonsPanel.SuspendLayout();
			SuspendLayout();
			// _rulesListView
			_rulesListView.Columns.Add(StringResources.MatchRule_RuleType, 90);
			_rulesListView.Columns.Add(StringResources.MatchRule_StartTag, 140);
			_rulesListView.Columns.Add(StringResources.MatchRule_EndTag, 140);
			_rulesListView.Columns.Add(StringResources.MatchRule_TranslateContent, 100);
			_rulesListView.Dock = DockStyle.Fill;
			_rulesListView.FullRowSelect = true;
			_rulesListView.HideSelection = false;
			_rulesListView.Name = "_rulesListView";
			_rulesListView.View = View.Details;
			_rulesListView.DoubleClick += _editButton_Click;
			// _buttonsPanel
			_buttonsPanel.AutoSize = true;
			_buttonsPanel.Controls.AddRange(new Control[] { _addButton, _editButton, _removeButton });
			_buttonsPanel.Dock = DockStyle.Right;
			_buttonsPanel.FlowDirection = FlowDirection.TopDown;
			_buttonsPanel.Name = "_buttonsPanel";
			_addButton.Name = "_addButton";
			_addButton.Text = StringResources.MatchRules_Add;
			_addButton.Click += _addButton_Click;
			_editButton.Name = "_editButton";
			_editButton.Text = StringResources.MatchRules_Edit;
			_editButton.Click += _editButton_Click;
			_removeButton.Name = "_removeButton";
			_removeButton.Text = StringResources.MatchRules_Remove;
			_removeButton.Click += _removeButton_Click;
			// MatchRulesControl
			Controls.Add(_rulesListView);
			Controls.Add(_buttonsPanel);
			Name = "MatchRulesControl";
			Size = new System.Drawing.Size(480, 160);
			_buttonsPanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
