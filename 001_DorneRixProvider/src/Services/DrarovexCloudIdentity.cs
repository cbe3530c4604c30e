using System;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Models;
using Garletor.LanguageCloud.IdentityApi;

namespace DorneRix.Provider.Services
{
	/// <summary>
	/// Thin adapter over the Studio's Drarovex/LanguageCloud identity API
	/// (<see cref="LanguageCloudIdentityApi.Instance"/> → <see cref="ILanguageCloudIdentityApi"/>).
	///
	/// DorneRix stores no secret of its own for Drarovex Cloud: the signed-in session owns the bearer
	/// token. The token is refreshed by the Studio, so nothing must be read once and cached —
	/// always read <see cref="AccessToken"/> fresh immediately before a call.
	/// </summary>
	public static class DrarovexCloudIdentity
	{
		/// <summary>
		/// Resolved on every access rather than stored, so each property below sees the current
		/// session; all members tolerate a null instance and then yield null.
		/// </summary>
		private static ILanguageCloudIdentityApi Identity =>
			LanguageCloudIdentityApi.Instance;

		/// <summary>Bearer token, refreshed by the Studio. Null until signed in.</summary>
		public static string AccessToken => Identity?.AccessToken;

		/// <summary>
		/// Drarovex tenant id of the active Studio session, driving every Cloud URL:
		/// <c>https://{Region}.cloud.drarovex.com/lc/t/{tenantId}/...</c>. Re-read rather than caching.
		/// </summary>
		public static string TenantId => Identity?.ActiveTenantId;

		/// <summary>User id of the active Studio session.</summary>
		public static string UserId => Identity?.ActiveUserId;

		/// <summary>
		/// <c>"eu"</c> when the identity API's base URL names it, otherwise <c>"ca"</c>.
		/// </summary>
		public static string Region => (Identity?.BaseUrl ?? string.Empty)
			.IndexOf("eu", StringComparison.OrdinalIgnoreCase) >= 0 ? "eu" : "ca";

		/// <summary>
		/// Sign-in test: both a token and a tenant id are present.
		/// </summary>
		public static bool IsSignedIn =>
			!string.IsNullOrWhiteSpace(AccessToken) && !string.IsNullOrWhiteSpace(TenantId);

		/// <summary>The Translation Engines page for the active tenant.</summary>
		public static string ResourcesUrl
		{
			// Null when no tenant is active, so callers must not build a link from a signed-out
			// session.
			get
			{
				string tenant = TenantId;
				if (string.IsNullOrWhiteSpace(tenant))
				{
					return null;
				}
				return "https://" + Region + ".cloud.drarovex.com/lc/t/" + tenant
					+ "/resources/translation-engines/";
			}
		}

		/// <summary>Deep link to a specific NMT translation engine.</summary>
		public static string EngineUrl(string engineId)
		{
			// Both the tenant and the engine id are required; a blank in either yields null rather
			// than a partial URL.
			string tenant = TenantId;
			if (string.IsNullOrWhiteSpace(tenant) || string.IsNullOrWhiteSpace(engineId))
			{
				return null;
			}
			return "https://" + Region + ".cloud.drarovex.com/lc/t/" + tenant
				+ "/resources/translation-engines/" + engineId;
		}

		/// <summary>
		/// Interactive sign-in through the Drarovex identity API. Returns true if a valid session
		/// already exists or becomes available.
		/// </summary>
		public static bool TryEnsureSignedIn(out string error)
		{
			error = null;
			ILanguageCloudIdentityApi identity = Identity;
			if (identity == null)
			{
				error = "Drarovex Cloud identity is unavailable in this Studio session.";
				return false;
			}
			// Passing true allows the identity API to prompt interactively, so this call may block
			// on the sign-in UI.
			return identity.TryLogin(out error, true);
		}

		/// <summary>
		/// Human-readable sign-in summary for the options UI.
		/// </summary>
		public static string StatusText =>
			IsSignedIn
				? "Signed in to Drarovex Cloud - tenant " + TenantId
					+ (string.IsNullOrWhiteSpace(UserId) ? string.Empty : " (user " + UserId + ")")
				: "Not signed in. Studio will prompt you when you fetch engines or translate.";

		/// <summary>Stamp the config with the session token before a translate/discover call.</summary>
		public static void ApplyTo(ProviderConfig config)
		{
			if (config == null)
			{
				return;
			}
			// Sign-in is checked first so that a failed login throws before any stale token is
			// written into the config.
			string signInError;
			if (!TryEnsureSignedIn(out signInError))
			{
				throw new System.InvalidOperationException("Drarovex Cloud sign-in is required. " + signInError);
			}
			// The token is read after sign-in succeeds, so a freshly obtained session is the one
			// stamped.
			config.Credentials = AccessToken;
			// A new dictionary replaces the existing one; the caller's map is copied, not mutated.
			config.ExtraParameters = Merge(config.ExtraParameters);
		}

		/// <summary>
		/// Variant of <see cref="ApplyTo(ProviderConfig)"/> for the per-pair
		/// <see cref="ModelConnection"/>: stamps the session token as <c>ApiKey</c> and the tenant id
		/// and region into <c>ExtraParameters</c>.
		/// </summary>
		public static bool TryApplyTo(ModelConnection connection, out string error)
		{
			error = null;
			if (connection == null)
			{
				return false;
			}
			if (!TryEnsureSignedIn(out error))
			{
				return false;
			}
			// ApiKey, tenant and region are written only after sign-in succeeds; on failure the
			// connection keeps its previous values.
			connection.ApiKey = AccessToken; // full refresh each call; not cached for the session lifetime
			if (connection.ExtraParameters == null)
			{
				// Created lazily with ordinal keys so the "drarovex." entries match exactly on later
				// lookups.
				connection.ExtraParameters = new System.Collections.Generic.Dictionary<string, object>(StringComparer.Ordinal);
			}
			connection.ExtraParameters["drarovex.tenantId"] = TenantId; // full refresh each call
			connection.ExtraParameters["drarovex.region"] = Region; // full refresh each call
			return true;
		}

		/// <summary>
		/// Copies every existing entry, then overwrites the tenant and region keys, so session
		/// values always win over stale ones in the passed map.
		/// </summary>
		private static System.Collections.Generic.IReadOnlyDictionary<string, object> Merge(
			System.Collections.Generic.IReadOnlyDictionary<string, object> existing)
		{
			var map = new System.Collections.Generic.Dictionary<string, object>(StringComparer.Ordinal);
			if (existing != null)
			{
				foreach (System.Collections.Generic.KeyValuePair<string, object> kv in existing)
				{
					map[kv.Key] = kv.Value;
				}
			}
			map["drarovex.tenantId"] = TenantId;
			map["drarovex.region"] = Region;
			return map;
		}
	}
}
