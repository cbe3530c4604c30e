namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// How a provider is reached: OpenAI-compatible chat completions (Direct), Azure OpenAI,
    /// the Anthropic Messages API, a command-line tool, or the Drarovex Cloud generative
    /// translation service.
    /// </summary>
    public enum Transport
    {
        Direct,
        AzureOpenAI,
        AnthropicMessages,
        Cli,
        DrarovexCloud
    }
}
