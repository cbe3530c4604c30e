/*
 * Registers the MultiTerm migration command as a huge button on the termbase manager view, sharing
 * the generic termbase icon and category with the Drarovex entry. ActionType binds it to
 * MigrateMultiTermTermbaseAction; the shortcut is user-changeable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	internal class MigrateMultiTermTermbaseActionMetaData : IActionMetaData
	{
		/// <summary>
		/// The Id string must stay unique among registered actions, because it is what identifies
		/// this entry.
		/// </summary>
		public string Id => "MigrateMultiTermTermbaseAction";
		public string Text => StringResources.MigrateMultiTermTermbaseAction_Text;
		public string TooltipText => StringResources.MigrateMultiTermTermbaseAction_ToolTip;
		public Icon Icon => ImageResources.Termbase;
		public ActionSize Size => ActionSize.Huge;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "TermbaseManagerView";
		public string Category => StringResources.Category_TermbaseManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(MigrateMultiTermTermbaseAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
