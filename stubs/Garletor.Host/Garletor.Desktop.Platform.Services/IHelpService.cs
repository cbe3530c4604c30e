// Stand-in for the studio platform's help service: opens the help topic for a context.
namespace Garletor.Desktop.Platform.Services
{
    public interface IHelpService
    {
        void ShowContextHelp(string helpTopic);
    }
}
