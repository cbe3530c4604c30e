/*
 * Describes the Drarovex migration command to the command framework through a fixed Id and
 * ActionType, a generic termbase icon, huge size and the shared management category.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	/// <summary>
	/// Registers the Drarovex migration command on the termbase manager view; users see it and may
	/// change its shortcut.
	/// </summary>
	internal class MigrateDrarovexTermbaseActionMetaData : IActionMetaData
	{
		public string Id => "MigrateDrarovexTermbaseAction";
		public string Text => StringResources.MigrateDrarovexTermbaseAction_Text;
		public string TooltipText => StringResources.MigrateDrarovexTermbaseAction_ToolTip;
		/// <summary>
		/// This is the same icon as the MultiTerm migration entry, so the two commands differ
		/// visually only by their text.
		/// </summary>
		public Icon Icon => ImageResources.Termbase;
		public ActionSize Size => ActionSize.Huge;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "TermbaseManagerView";
		public string Category => StringResources.Category_TermbaseManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(MigrateDrarovexTermbaseAction);
		/// <summary>
		/// There are no extra locations, so the command appears only on the target site.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
