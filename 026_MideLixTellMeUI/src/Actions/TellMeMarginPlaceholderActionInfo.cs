/*
 * Registers the placeholder as a small, hidden action with empty text, a transparent icon and a
 * fixed shortcut, inserted before the action with id SmartHelpAction. Because the TellMe button
 * inserts itself before this id, the right side reads TellMe, placeholder, then SmartHelpAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars;

namespace MideLix.TellMe.UI.Actions
{
	class TellMeMarginPlaceholderActionInfo : IActionMetaData
	{
		/// <summary>
		/// TellMeCommandBarActionInfo uses this exact string in its InsertBefore, so the two must
		/// change together.
		/// </summary>
		public string Id => "TellMeMarginPlaceholderAction";
		public string Text => string.Empty;
		public string TooltipText => string.Empty;
		public Icon Icon => StringResources.transparent;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonRightSideTabItem;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_Window;
		public bool CanChangeShortcut => false;
		public bool VisibleToUsers => false;
		public Type ActionType => typeof(TellMeMarginPlaceholderAction);
		public IEnumerable<IActionLocation> Locations { get; private set; } = new List<IActionLocation>
		{
			new RibbonRightSideTabItemsToolbarLocationAttribute
			{
				InsertBefore = "SmartHelpAction"
			}
		};
	}
}
