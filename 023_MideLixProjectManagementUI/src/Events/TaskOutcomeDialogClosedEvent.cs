/*
 * Carries no data; its type alone is the whole message.
 */
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events
{
	public class TaskOutcomeDialogClosedEvent 
	{
	}
}
