/*
 * A disabled action whose Execute does nothing, so it only takes up a slot in the ribbon toolbar.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace MideLix.TellMe.UI.Actions
{
	class TellMeMarginPlaceholderAction : AbstractAction
	{
		protected override void OnInit()
		{
			Enabled = false;
		}

		public override void Execute()
		{
		}
	}
}
