/*
 * An immutable message pairing a project Guid with an observable notification collection; the
 * collection reference is stored as given, so later changes to it reach every holder.
 */
using System;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace MideLix.ProjectManagement.UI.Events;

public class HasNotificationsEvent
{
	public HasNotificationsEvent(Guid projectId, ObservableCollection<IGroupNotification> notifications)
	{
		ProjectId = projectId;
		Notifications = notifications;
	}

	public Guid ProjectId { get; }
	public ObservableCollection<IGroupNotification> Notifications { get; }
}
