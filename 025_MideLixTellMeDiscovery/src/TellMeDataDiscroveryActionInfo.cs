/*
 * Describes one action to the platform's command bars: a fixed id, text and tooltip from string
 * resources, no icon, small size, placed on the ribbon in the Tools category with no site id,
 * visible to users with a changeable shortcut, and instantiated as TellMeDataDiscoveryAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;
using MideLix.TellMeProvider;

namespace MideLix.TellMe.Discovery
{
    /// <summary>
    /// Metadata of the discovery action; its name is the one the discovery leaves out of the commands it lists.
    /// </summary>
    public class TellMeDataDiscroveryActionInfo : IActionMetaData
    {
        public string Id => "TellMeDataDiscoveryAction";
        public string Text => StringResources.TellMeDataDiscoveryAction_Name;
        public string TooltipText => StringResources.TellMeDataDiscoveryAction_Description;
        public Icon Icon => null;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => null;
        public string Category => "Tools";
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(TellMeDataDiscoveryAction);
        /// <summary>
        /// An empty list created once per instance, so the action declares no locations of its own.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; } = new List<IActionLocation>();
    }
}
