// Stand-in for the studio platform's description of where a view part docks.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Desktop.Platform
{
    public interface IViewPartMetadata
    {
        string Id { get; }

        string TargetViewId { get; }

        string TargetViewName { get; }

        ViewPartMetadataFlags Flags { get; }

        Type ViewPartType { get; }

        Icon Icon { get; set; }

        string Title { get; set; }

        string Description { get; set; }

        IEnumerable<DockingViewPartLayoutInfo> Layouts { get; }
    }
}
