// Stand-in for the studio platform's publish operation of a project.
using Garletor.ProjectApi.Server;

namespace Garletor.ProjectApi
{
    public interface IPublishProjectOperation
    {
        PublicationStatus Status { get; }
    }
}
