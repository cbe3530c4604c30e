/*
 * Carries no data; its type alone is the whole message.
 */
namespace MideLix.ProjectManagement.UI.Events
{
    public class ReportHtmlContentChanged
    {
    }
}
