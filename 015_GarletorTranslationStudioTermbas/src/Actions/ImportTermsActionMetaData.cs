using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	internal class ImportTermsActionMetaData : IActionMetaData
	{
		public string Id => "ImportTermsAction";
		public string Text => StringResources.ImportTermsAction_Text;
		public string TooltipText => StringResources.ImportTermsAction_ToolTip;
		public Icon Icon => ImageResources.ImportTermbase;
		public ActionSize Size => ActionSize.Huge;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		/// <summary>
		/// The same site id appears in every action metadata class here, so all of these commands
		/// share one view toolbar.
		/// </summary>
		public string TargetCommandBarSiteId => "TermbaseManagerView";
		public string Category => StringResources.Category_TermbaseManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(ImportTermsAction);
		/// <summary>
		/// No placements beyond the target site.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
