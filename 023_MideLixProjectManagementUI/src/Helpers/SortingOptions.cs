namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// SortApplied is the first member and so is the default value.
    /// </summary>
    public enum SortingOptions
    {
        SortApplied,
        Alphabetically,
        DueDate,
        CreationDate,
        WordCount
    }
}
