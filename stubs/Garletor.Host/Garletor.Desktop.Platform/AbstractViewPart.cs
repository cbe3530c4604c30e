// Stand-in for the studio platform's base of view parts.
using System;

namespace Garletor.Desktop.Platform
{
    public abstract class AbstractViewPart : IViewPart, IDisposable
    {
        public abstract IInternalUIControl GetControl();

        public virtual void Dispose()
        {
        }
    }
}
