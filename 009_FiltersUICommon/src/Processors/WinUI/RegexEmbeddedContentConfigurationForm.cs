/*
 * Hosts a MatchRulesControl on the caller's rule list with a single OK button. Because the control
 * changes that list directly, there is nothing to commit on close and no way to discard edits.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.Common.Processors.WinUI
{
	/// <summary>
	/// Dialog over a list of regex match rules; the rules are edited in the list itself.
	/// </summary>
	public class RegexEmbeddedContentConfigurationForm : Form
	{
		private readonly MatchRulesControl _matchRulesControl;
		private readonly ButtonPanel _buttonPanel;

		public RegexEmbeddedContentConfigurationForm(IList<MatchRule> matchRules)
		{
			// Setting MatchRules in the initializer fills the rows at once.
			_matchRulesControl = new MatchRulesControl { Dock = DockStyle.Fill, Name = "_matchRulesControl", MatchRules = matchRules };
			// OK also serves as the cancel button.
			_buttonPanel = new ButtonPanel { Buttons = Buttons.OK, CancelButton = Buttons.OK, Dock = DockStyle.Bottom, Name = "_buttonPanel" };
			SuspendLayout();
			ClientSize = new System.Drawing.Size(560, 300);
			Controls.Add(_matchRulesControl);
			Controls.Add(_buttonPanel);
			MinimizeBox = false;
			Name = "RegexEmbeddedContentConfigurationForm";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = StringResources.EmbeddedContent_MatchRules;
			ResumeLayout(false);
		}
	}
}
