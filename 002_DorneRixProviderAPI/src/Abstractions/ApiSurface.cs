namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>The request shape a provider understands.</summary>
    public enum ApiSurface
    {
        ChatCompletions,
        Messages
    }
}
