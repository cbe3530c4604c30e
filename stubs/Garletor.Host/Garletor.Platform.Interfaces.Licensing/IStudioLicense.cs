// Stand-in for the studio platform's licence contract at the API's start.
namespace Garletor.Platform.Interfaces.Licensing
{
    public interface IStudioLicense
    {
        void InitializeViaApi();

        void ReleaseLicense();
    }
}
