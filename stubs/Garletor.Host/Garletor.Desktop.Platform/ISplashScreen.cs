// Stand-in for the studio platform's splash screen contract (modules may resolve the splash screen while the studio starts).
namespace Garletor.Desktop.Platform
{
    public interface ISplashScreen
    {
    }
}
