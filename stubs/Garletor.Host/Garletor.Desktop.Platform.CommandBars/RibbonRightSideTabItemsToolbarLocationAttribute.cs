// Stand-in for the studio platform's command bar contract: a place on the right side of the ribbon's tab row.
using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
    public class RibbonRightSideTabItemsToolbarLocationAttribute : Attribute, IActionLocation
    {
        public string InsertBefore { get; set; }
    }
}
