// Stand-in for the studio platform's action service: every action of the studio, named by its metadata.
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.CommandBars
{
    public interface IActionService
    {
        IEnumerable<IAction> Actions { get; }
    }
}
