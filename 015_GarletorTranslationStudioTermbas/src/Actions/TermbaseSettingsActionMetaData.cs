/*
 * Registers the termbase settings command as a huge button on the termbase manager view. It is the
 * only entry shown whose shortcut users cannot change. ActionType links it to
 * TermbaseSettingsAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	internal class TermbaseSettingsActionMetaData : IActionMetaData
	{
		public string Id => "TermbaseSettingsAction";
		public string Text => StringResources.TermbaseManager_TermbaseSettingsAction_Text;
		public string TooltipText => StringResources.TermbaseManager_TermbaseSettingsAction_ToolTip;
		public Icon Icon => ImageResources.TermbaseSettings;
		public ActionSize Size => ActionSize.Huge;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "TermbaseManagerView";
		public string Category => StringResources.Category_TermbaseManagement;
		/// <summary>
		/// False here; every other metadata class shown returns true.
		/// </summary>
		public bool CanChangeShortcut => false;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(TermbaseSettingsAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
