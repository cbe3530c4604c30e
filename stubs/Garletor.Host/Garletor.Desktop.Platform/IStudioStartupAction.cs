// Stand-in for the studio platform's contract of an action run at the studio's start.
namespace Garletor.Desktop.Platform
{
    public interface IStudioStartupAction
    {
    }
}
