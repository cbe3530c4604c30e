// Stand-in for the studio's integration API: the running application, created with the host.
namespace Garletor.Desktop.IntegrationApi
{
    public static class ApplicationHost<TApplication> where TApplication : class, new()
    {
        public static TApplication Application { get; } = new TApplication();
    }
}
