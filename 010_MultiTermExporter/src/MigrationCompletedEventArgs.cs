/*
 * Result data carried by the migration completion event.
 */
namespace MultiTermExporter;

public class MigrationCompletedEventArgs : EventArgs
{
    public bool Success { get; set; }
    public string? ErrorMessage { get; set; }
    public string? TargetFilePath { get; set; }
}
