/*
 * An immutable message carrying the default layout as a string, stored unchanged.
 */
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;

public class ResetToDefaultManagerViewEvent
{
	public ResetToDefaultManagerViewEvent(string defaultLayout)
	{
		DefaultLayout = defaultLayout;
	}

	public string DefaultLayout { get; }
}
