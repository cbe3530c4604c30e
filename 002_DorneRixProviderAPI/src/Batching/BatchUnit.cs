namespace DorneRix.Provider.API.Batching
{
    /// <summary>One unit of a batch response: the id it echoes and its translation.</summary>
    public class BatchUnit
    {
        public string Id { get; set; }

        public string Translation { get; set; }
    }
}
