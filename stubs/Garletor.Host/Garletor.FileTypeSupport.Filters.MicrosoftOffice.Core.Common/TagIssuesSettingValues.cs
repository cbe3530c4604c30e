// Stand-in for the Word filter's choice of what to do with a segment whose tags cannot be written back.
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    public enum TagIssuesSettingValues
    {
        UseSourceSegment,
        ContinueWithErrors,
        Stop
    }
}
