/*
 * Describes the export-terms command to the command bar platform with the same placement as the
 * create command: a large icon on the TermbaseManagerView site, a shortcut users can change, and
 * visible to users. ActionType points at ExportTermsAction, whose own attribute supplies the
 * Shift+Alt+E default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
    class ExportTermsActionMetaData : IActionMetaData
    {
        public string Id => "ExportTermsAction";
        public string Text => StringResources.ExportTermsAction_Text;
        public string TooltipText => StringResources.ExportTermsAction_ToolTip;
        public Icon Icon => ImageResources.ExportTermbase;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ControlMetaData;
        public string TargetCommandBarSiteId => "TermbaseManagerView";
        public string Category => StringResources.Category_TermbaseManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ExportTermsAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
