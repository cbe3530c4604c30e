// Stand-in for the studio platform's part of a view.
namespace Garletor.Desktop.Platform
{
    public interface IViewPart
    {
        IInternalUIControl GetControl();
    }
}
