/*
 * Registers the open-termbase command on the termbase manager view as a huge button with the
 * OpenTermbase icon. ActionType links it to OpenTermbaseAction; the shortcut can be changed by
 * users.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	internal class OpenTermbaseActionMetaData : IActionMetaData
	{
		/// <summary>
		/// Plain string Id, matching the pattern used by the sibling metadata classes.
		/// </summary>
		public string Id => "OpenTermbaseAction";
		public string Text => StringResources.OpenTermbaseAction_Text;
		public string TooltipText => StringResources.OpenTermbaseAction_ToolTip;
		public Icon Icon => ImageResources.OpenTermbase;
		public ActionSize Size => ActionSize.Huge;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "TermbaseManagerView";
		public string Category => StringResources.Category_TermbaseManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(OpenTermbaseAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
