// Stand-in for the studio platform's factory of the studio's own UI items, which the launcher hands to the studio.
namespace Garletor.Desktop.Platform.InternalUI
{
    public interface IInternalUIFactory
    {
    }
}
