// Stand-in for the studio's cloud identity API: the signed-in session (token, tenant, user) and sign-in.
namespace Garletor.LanguageCloud.IdentityApi
{
    public interface ILanguageCloudIdentityApi
    {
        string AccessToken { get; }

        string ActiveTenantId { get; }

        string ActiveUserId { get; }

        string BaseUrl { get; }

        bool TryLogin(out string error, bool showDialog);
    }
}
