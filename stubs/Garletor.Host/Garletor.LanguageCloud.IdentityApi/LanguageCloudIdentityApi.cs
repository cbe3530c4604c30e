// Stand-in for the studio's cloud identity API (a sign-in service): the session the host sets, if any. Nobody signs
// in here: TryLogin succeeds only for a session the host has set and refuses otherwise.
namespace Garletor.LanguageCloud.IdentityApi
{
    public class LanguageCloudIdentityApi : ILanguageCloudIdentityApi
    {
        public static ILanguageCloudIdentityApi Instance { get; set; } = new LanguageCloudIdentityApi();

        public string AccessToken { get; set; }

        public string ActiveTenantId { get; set; }

        public string ActiveUserId { get; set; }

        public string BaseUrl { get; set; }

        public bool TryLogin(out string error, bool showDialog)
        {
            var signedIn = !string.IsNullOrEmpty(AccessToken) && !string.IsNullOrEmpty(ActiveTenantId);
            error = signedIn ? null : "Not signed in.";
            return signedIn;
        }
    }
}
