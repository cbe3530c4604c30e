// Stand-in for the studio platform's flags of a view part.
using System;

namespace Garletor.Desktop.Platform
{
    [Flags]
    public enum ViewPartMetadataFlags
    {
        None = 0,
        DefaultVisible = 1
    }
}
