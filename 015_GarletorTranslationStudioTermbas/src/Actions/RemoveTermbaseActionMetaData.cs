/*
 * Registers the remove command on the termbase manager view. Unlike the other entries shown, it
 * has no icon and uses normal rather than huge size. ActionType links it to RemoveTermbaseAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	internal class RemoveTermbaseActionMetaData : IActionMetaData
	{
		public string Id => "RemoveTermbaseAction";
		public string Text => StringResources.TermbaseManager_RemoveTermbaseAction_Text;
		public string TooltipText => StringResources.TermbaseManager_RemoveTermbaseAction_ToolTip;
		/// <summary>
		/// A null icon is allowed by this metadata contract; the command shows text only.
		/// </summary>
		public Icon Icon => null;
		public ActionSize Size => ActionSize.Normal;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "TermbaseManagerView";
		public string Category => StringResources.Category_TermbaseManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(RemoveTermbaseAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
