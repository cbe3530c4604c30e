// Stand-in for the studio platform's publication states of a server project.
namespace Garletor.ProjectApi.Server
{
    public enum PublicationStatus
    {
        Pending,
        Running,
        Cancelling,
        Succesful,
        NoPublicationRevisionsPending,
        Failed
    }
}
