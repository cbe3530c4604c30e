using System;
using System.Text;
using System.Text.Json;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud
{
    /// <summary>
    /// Result of DrarovexCloudJwt.Validate. ExpiresAtUtc and TimeRemainingSeconds are null when the
    /// token is malformed or carries no "exp" claim.
    /// </summary>
    public class JwtValidation
    {
        public bool IsValid { get; set; }
        public DateTimeOffset? ExpiresAtUtc { get; set; }
        public long? TimeRemainingSeconds { get; set; }
        public string Reason { get; set; }
    }

    /// <summary>
    /// Decodes a JWT payload (base64url segment #2) and reports whether the token is still
    /// usable. NO signature verification — this read-only operation is used only to surface
    /// token freshness.
    /// </summary>
    public static class DrarovexCloudJwt
    {
        /// <summary>
        /// Tokens with 60 seconds or less left are reported as not valid, so they can be refreshed
        /// before the request expires in flight.
        /// </summary>
        private const int DefaultBufferSeconds = 60;

        /// <summary>
        /// Decodes the JSON payload segment of a JWT, or returns null
        /// for blank / non-3-segment / non-base64-json input.
        /// </summary>
        public static JsonDocument DecodePayload(string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return null;

            string[] parts = token.Split('.');
            if (parts.Length != 3) return null;

            // Any decode or parse failure becomes null instead of an exception. The caller must
            // dispose a non-null result.
            try
            {
                string json = Encoding.UTF8.GetString(Base64UrlDecode(parts[1]));
                return JsonDocument.Parse(json);
            }
            catch
            {
                return null;
            }
        }

        public static JwtValidation Validate(string token, DateTimeOffset nowUtc,
                                             int bufferSeconds = DefaultBufferSeconds)
        {
            using (JsonDocument doc = DecodePayload(token))
            {
                if (doc == null)
                {
                    return new JwtValidation { IsValid = false, Reason = "Invalid token format (not a valid JWT)." };
                }

                if (!doc.RootElement.TryGetProperty("exp", out JsonElement expEl) ||
                    !expEl.TryGetInt64(out long expSeconds))
                {
                    // A token without a numeric "exp" is treated as valid and never expiring.
                    return new JwtValidation { IsValid = true, Reason = "No expiration claim found." };
                }

                DateTimeOffset expiry = DateTimeOffset.FromUnixTimeSeconds(expSeconds);
                // The fraction is truncated toward zero. For example, 60.9 s remaining becomes 60,
                // which is not above the 60 s buffer, so the token counts as stale.
                long remaining = (long)(expiry - nowUtc).TotalSeconds;
                bool fresh = remaining > bufferSeconds;

                string reason;
                if (fresh) reason = $"Token valid for {remaining} seconds.";
                else if (remaining <= 0) reason = $"Token expired {Math.Abs(remaining)} seconds ago.";
                else reason = $"Token expires in {remaining} seconds (within refresh buffer).";

                return new JwtValidation
                {
                    IsValid = fresh,
                    ExpiresAtUtc = expiry,
                    TimeRemainingSeconds = remaining,
                    Reason = reason,
                };
            }
        }

        private static byte[] Base64UrlDecode(string input)
        {
            // Converts base64url to standard base64 and restores the stripped padding. A length
            // with remainder 1 gets no padding, so FromBase64String throws, and DecodePayload
            // turns that into null.
            string s = input.Replace('-', '+').Replace('_', '/');
            switch (s.Length % 4)
            {
                case 2: s += "=="; break;
                case 3: s += "="; break;
                default: break;
            }
            return Convert.FromBase64String(s);
        }
    }
}
