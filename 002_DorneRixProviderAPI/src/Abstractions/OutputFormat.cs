/*
 * Says whether a response is plain text or JSON.
 */
namespace DorneRix.Provider.API.Abstractions
{
    public enum OutputFormat
    {
        Text,
        Json
    }
}
