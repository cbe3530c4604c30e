namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>A named JSON schema the response must conform to.</summary>
    public class OutputSchema
    {
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>The JSON schema document as text.</summary>
        public string JsonSchema { get; set; }
    }
}
