namespace DorneRix.Provider.API.Batching
{
    /// <summary>A preceding segment sent as read-only context: its source and, when known, its translation.</summary>
    public class BatchContextSegment
    {
        public string SourceXml { get; set; }

        public string TargetXml { get; set; }
    }
}
