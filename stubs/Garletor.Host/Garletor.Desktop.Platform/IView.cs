// Stand-in for the studio platform's view (a tab of the studio window).
namespace Garletor.Desktop.Platform
{
    public interface IView
    {
        string Id { get; }

        string Name { get; }
    }
}
