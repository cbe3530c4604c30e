// Stand-in for the studio platform's factory of the studio's own UI items.
namespace Garletor.Desktop.Platform.InternalUI
{
    public class InternalUIFactory : IInternalUIFactory
    {
    }
}
