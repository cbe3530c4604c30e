// Stand-in for the studio platform's contract of a WinForms control that a view places in the studio window.
namespace Garletor.Desktop.Platform
{
    public interface IInternalUIControl
    {
    }
}
