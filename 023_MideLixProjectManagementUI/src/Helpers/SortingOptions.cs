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
        WordCount,
        // Set after a descending sort, so that choosing the same option again sorts ascending.
        None,
        // Set after an ascending sort: the same values as the options, so that choosing one again sorts descending.
        CreationDateAscending = CreationDate,
        DuesDateAscending = DueDate,
        WordCountAscending = WordCount
    }
}
