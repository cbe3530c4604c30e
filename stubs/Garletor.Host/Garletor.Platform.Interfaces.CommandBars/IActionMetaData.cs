// Stand-in for the studio platform's command bar contract: what the studio shows of an action and where.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Platform.Interfaces.CommandBars
{
    public interface IActionMetaData
    {
        string Id { get; }

        string Text { get; }

        string TooltipText { get; }

        Icon Icon { get; }

        ActionSize Size { get; }

        PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; }

        string TargetCommandBarSiteId { get; }

        string Category { get; }

        bool CanChangeShortcut { get; }

        bool VisibleToUsers { get; }

        Type ActionType { get; }

        IEnumerable<IActionLocation> Locations { get; }
    }

    public interface IActionLocation
    {
        string InsertBefore { get; set; }
    }

    public enum ActionSize
    {
        Small,
        Normal,
        Large,
        Huge
    }

    public enum PluginTargetCommandBarSiteType
    {
        Ribbon,
        RibbonRightSideTabItem,
        ContextMenu,
        View,
        ControlMetaData
    }
}
