// Stand-in for the studio platform's control hosted in a view or view part.
using System;

namespace Garletor.Desktop.Platform
{
    public interface IInternalUIControl : IDisposable
    {
    }
}
