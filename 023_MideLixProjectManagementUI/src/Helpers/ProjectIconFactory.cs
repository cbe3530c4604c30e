/*
 * Chooses the type icon shown for a project by testing its state in a fixed priority order. The
 * order is disabled, LC, third-party, cloud, server, published, completed, and finally publication
 * status and security. The first matching test wins, so a disabled project gets the warning icon
 * whatever else is true. The notification flag only matters for LC and published projects, and
 * only the third-party branch touches the file system.
 */
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ProjectIconFactory : IProjectIconFactory
{
    private readonly IFile _file;

    /// <summary>
    ///     Initializes a new instance of <see cref="ProjectIconFactory" />
    /// </summary>
    /// <param name="file">
    ///     The <see cref="IFile" />
    /// </param>
    public ProjectIconFactory(IFile file)
    {
        _file = file;
    }

    /// <inheritdoc />
    public IProjectTypeIcon GetProjectTypeIcon(IProject project, bool hasNotification)
    {
        if (project.IsProjectDisabled) return new ProjectWarningIcon();
        if (project.IsLCProject)
        {
            if (hasNotification) return new CloudNotificationIcon();

            return new CloudLocalProjectIcon();
        }

        if (project.ProjectType == ProjectType.ThirdParty)
        {
            // A third-party project falls back to the plain project icon when its icon file does
            // not exist.
            var iconExists = _file.Exists(project.IconPath);
            if (iconExists) return new ThirdPartyProjectIcon(project.IconPath);

            return GetProjectIcon();
        }

        if (project.ProjectType == ProjectType.CloudProject) return new CloudInCloudProjectIcon();

        if (project.ProjectType == ProjectType.Server) return new WorldServerProjectIcon();

        if (project.IsPublished)
        {
            if (hasNotification) return new GSNotificationIcon();

            // For published projects, the result of the server permission operation picks between
            // the published and publish-failed icons, and this operation runs each time an icon is
            // requested.
            return project.ExecuteOperation("ServerUserHasPermissionOperation", null).IsSuccesful
                ? GetProjectPublishedIcon()
                : GetProjectPublishFailedIcon();
        }

        if (project.Status == ProjectStatus.Completed) return new CompletedProjectIcon();

        // This point is reached only for projects that are not disabled, LC, third-party, cloud,
        // server, published or completed.
        var publicationStatus = project.PublishProjectOperation.Status;
        return ChoosePublishingIcon(publicationStatus, project);
    }

    private IProjectTypeIcon ChoosePublishingIcon(PublicationStatus publicationStatus, IProject project)
    {
        if (HasPublishingFailed(publicationStatus)) return GetProjectPublishFailedIcon();

        if (IsPublishing(publicationStatus)) return new ProjectPublishingIcon();

        if (project.IsSecure) return new ProjectLockedIcon();

        return GetProjectIcon();
    }

    /// <summary>
    /// Failure means any status that is neither in progress nor one of the two success-like values.
    /// For example, Running counts as publishing, while Succesful falls through to the locked or
    /// plain icon.
    /// </summary>
    private bool HasPublishingFailed(PublicationStatus publicationStatus)
    {
        return !IsPublishing(publicationStatus)
               && publicationStatus != PublicationStatus.Succesful
               && publicationStatus != PublicationStatus.NoPublicationRevisionsPending;
    }

    private bool IsPublishing(PublicationStatus publicationStatus)
    {
        return publicationStatus == PublicationStatus.Pending ||
               publicationStatus == PublicationStatus.Running ||
               publicationStatus == PublicationStatus.Cancelling;
    }

    private IProjectTypeIcon GetProjectIcon()
    {
        return new ProjectIcon();
    }

    private IProjectTypeIcon GetProjectPublishedIcon()
    {
        return new ProjectPublishedIcon();
    }

    private IProjectTypeIcon GetProjectPublishFailedIcon()
    {
        return new ProjectPublishFailedIcon();
    }
}
