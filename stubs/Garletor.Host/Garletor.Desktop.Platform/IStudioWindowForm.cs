// Stand-in for the studio platform's contract of the studio's main window form.
namespace Garletor.Desktop.Platform
{
    public interface IStudioWindowForm
    {
    }
}
