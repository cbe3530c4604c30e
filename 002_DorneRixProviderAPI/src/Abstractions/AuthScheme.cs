namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// How the credentials are sent: an API key as a bearer token, an API key in a named header,
    /// or an Azure Active Directory (Entra ID) client secret.
    /// </summary>
    public enum AuthScheme
    {
        BearerApiKey,
        ApiKeyHeader,
        AzureActiveDirectory
    }
}
