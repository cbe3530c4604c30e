/*
 * Describes the TellMe button to the command bar: id, localized text and tooltip, lightbulb icon,
 * small size, and a place in the ribbon's right-side tab items with a shortcut users may change.
 */
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MideLix.TellMe.UI.Actions
{
	class TellMeCommandBarActionInfo : IActionMetaData
	{
		public string Id => "TellMeCommandBarAction";
		public string Text => StringResources.TellMeCommandBarAction_Name;
		public string TooltipText => StringResources.TellMeCommandBarAction_Description;
		public Icon Icon => StringResources.lightbulb_on;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonRightSideTabItem;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_Window;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(TellMeCommandBarAction);
		public IEnumerable<IActionLocation> Locations { get; private set; } = new List<IActionLocation>
		{
			// the left most action
			new RibbonRightSideTabItemsToolbarLocationAttribute
			{
				// Puts this button directly before the placeholder, whose Id string must stay
				// equal to this value.
				InsertBefore = "TellMeMarginPlaceholderAction"
			}
		};
	}
}
