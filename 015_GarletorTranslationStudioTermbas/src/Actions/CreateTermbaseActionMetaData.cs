/*
 * Describes the create-termbase command to the command bar platform. It gives a fixed Id,
 * localized text, tooltip and category, and a large icon placed on the command bar site with Id
 * TermbaseManagerView. ActionType points at CreateTermbaseAction so the platform can build it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
    class CreateTermbaseActionMetaData : IActionMetaData
    {
        public string Id => "CreateTermbaseAction";
        public string Text => StringResources.CreateTermbaseAction_Text;
        public string TooltipText => StringResources.CreateTermbaseAction_ToolTip;
        public Icon Icon => ImageResources.CreateTermbase;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ControlMetaData;
        public string TargetCommandBarSiteId => "TermbaseManagerView";
        public string Category => StringResources.Category_TermbaseManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(CreateTermbaseAction);
        /// <summary>
        /// Returns an empty sequence, so no locations are declared beyond the target site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
