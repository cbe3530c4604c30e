/*
 * LoadFromFolder visits the folder's JSON files in case-insensitive name order and deserializes
 * each one into a CustomProviderFile. It then turns the file into a descriptor through
 * ToDescriptor, which relies on ToAuth, ParseKind and ToParameters. All findings build up in one
 * CustomProvidersLoadResult, and its Warnings list is passed into ToDescriptor so that non-fatal
 * problems are recorded there too. ToDescriptor throws InvalidDataException on an unknown
 * transport or auth kind, and the per-file catch turns that into a warning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorneRix.Provider.API.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DorneRix.Provider.API.Configuration
{
    /// <summary>
    /// Reads every Providers/*.json file (built-in copies and the user's own) into provider
    /// descriptors, their static model lists and reasoning-detection rules. A bad file is
    /// skipped with a warning; the others still load.
    /// </summary>
    public class CustomProvidersLoader
    {
        public CustomProvidersLoadResult LoadFromFolder(string folder)
        {
            var result = new CustomProvidersLoadResult();
            // A blank or missing folder gives an empty result with a single warning instead of an
            // exception.
            if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
            {
                result.Warnings.Add($"Providers folder '{folder}' does not exist.");
                return result;
            }

            // Dot files (the seeder's state) are not providers.
            foreach (string path in Directory.GetFiles(folder, "*.json").Where(p => !Path.GetFileName(p).StartsWith(".")).OrderBy(p => p, StringComparer.OrdinalIgnoreCase))
            {
                // Warnings name the file, not the full path.
                string name = Path.GetFileName(path);
                try
                {
                    // Malformed JSON throws and is caught below, while a file holding only JSON
                    // null deserializes to null.
                    var file = JsonConvert.DeserializeObject<CustomProviderFile>(File.ReadAllText(path));
                    if (file == null)
                    {
                        result.Warnings.Add($"{name}: empty provider file.");
                        continue;
                    }

                    // Without an id the file name gives it, e.g. "acme.json" becomes "acme"; an id
                    // taken from the file itself is trimmed.
                    string id = string.IsNullOrWhiteSpace(file.Id) ? Path.GetFileNameWithoutExtension(path) : file.Id.Trim();
                    // Ids are compared ignoring case, so with the sorted order the first file
                    // alphabetically keeps the id. A file that failed earlier added no descriptor,
                    // so it does not block a later one.
                    if (result.Descriptors.Any(d => string.Equals(d.Id, id, StringComparison.OrdinalIgnoreCase)))
                    {
                        result.Warnings.Add($"{name}: provider id '{id}' is already defined; file skipped.");
                        continue;
                    }

                    // The descriptor is added before static models and rules, so a file whose
                    // ToDescriptor throws records nothing at all.
                    result.Descriptors.Add(ToDescriptor(id, file, name, result.Warnings));
                    if (file.StaticModels != null && file.StaticModels.Count > 0)
                    {
                        // Blank model names are dropped; a list holding only blanks still stores
                        // an empty list under the id.
                        result.StaticModels[id] = file.StaticModels.Where(m => !string.IsNullOrWhiteSpace(m)).ToList();
                    }
                    if (file.ModelDetectionRules != null)
                    {
                        // Absent pattern lists become empty lists, so readers of the rule need no
                        // null checks.
                        result.ModelDetectionRules.Add(new UserModelDetectionRule
                        {
                            ProviderId = id,
                            ReasoningPatterns = file.ModelDetectionRules.ReasoningPatterns ?? new List<string>(),
                            NonReasoningPatterns = file.ModelDetectionRules.NonReasoningPatterns ?? new List<string>()
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Any failure skips only this file; the loop goes on to the next one.
                    result.Warnings.Add($"{name}: {ex.Message}");
                }
            }

            return result;
        }

        private static ProviderDescriptor ToDescriptor(string id, CustomProviderFile file, string name, List<string> warnings)
        {
            // A blank transport means Direct; names are matched ignoring case.
            var transport = Transport.Direct;
            if (!string.IsNullOrWhiteSpace(file.Transport) && !Enum.TryParse(file.Transport, true, out transport))
            {
                throw new InvalidDataException($"unknown transport '{file.Transport}'.");
            }

            // Full auth objects take precedence; the plain list of kind names is read only when
            // they are absent.
            var supportedAuth = new List<AuthSchemeDescriptor>();
            if (file.SupportedAuth != null)
            {
                supportedAuth.AddRange(file.SupportedAuth.Where(a => a != null).Select(ToAuth));
            }
            else if (file.SupportedAuthSchemes != null)
            {
                supportedAuth.AddRange(file.SupportedAuthSchemes.Select(k => new AuthSchemeDescriptor { Kind = ParseKind(k) }));
            }

            // The default is chosen in this order: an explicit Auth object; then an AuthScheme
            // name, reusing the matching supported entry's details when there is one; then the
            // first supported entry; then plain BearerApiKey.
            AuthSchemeDescriptor defaultAuth = file.Auth != null
                ? ToAuth(file.Auth)
                : !string.IsNullOrWhiteSpace(file.AuthScheme)
                    ? supportedAuth.FirstOrDefault(a => a.Kind == ParseKind(file.AuthScheme)) ?? new AuthSchemeDescriptor { Kind = ParseKind(file.AuthScheme) }
                    : supportedAuth.FirstOrDefault() ?? new AuthSchemeDescriptor { Kind = AuthScheme.BearerApiKey };
            // The default's kind must appear among the supported schemes, so it is put first when
            // no entry has that kind.
            if (!supportedAuth.Any(a => a.Kind == defaultAuth.Kind))
            {
                supportedAuth.Insert(0, defaultAuth);
            }

            var surfaces = new List<ApiSurface>();
            foreach (string surface in file.SupportedSurfaces ?? new List<string>())
            {
                // An unknown surface only adds a warning, unlike an unknown transport, which
                // rejects the file.
                if (Enum.TryParse(surface, true, out ApiSurface parsed)) surfaces.Add(parsed);
                else warnings.Add($"{name}: unknown surface '{surface}' ignored.");
            }

            // DisplayName falls back to the id, and an empty surface list falls back to
            // ChatCompletions alone.
            return new ProviderDescriptor
            {
                Id = id,
                DisplayName = string.IsNullOrWhiteSpace(file.DisplayName) ? id : file.DisplayName,
                Transport = transport,
                DefaultBaseUrl = file.DefaultBaseUrl,
                ModelsPath = file.ModelsPath,
                DefaultAuth = defaultAuth,
                SupportedAuth = supportedAuth,
                SupportedSurfaces = surfaces.Count > 0 ? surfaces : new List<ApiSurface> { ApiSurface.ChatCompletions },
                SupportedParameters = ToParameters(file.SamplingParameters),
                ReasoningSupportedParameters = ToParameters(file.ReasoningSamplingParameters)
            };
        }

        private static AuthSchemeDescriptor ToAuth(AuthSchemeFile auth)
        {
            // AadScope stays null when the file has no aad section; null credential fields are
            // skipped.
            return new AuthSchemeDescriptor
            {
                Kind = ParseKind(auth.Kind),
                DisplayName = auth.DisplayName,
                HeaderName = auth.HeaderName,
                HeaderValuePrefix = auth.HeaderValuePrefix,
                AadScope = auth.Aad?.Scope,
                CredentialFields = (auth.CredentialFields ?? new List<AuthCredentialFieldFile>())
                    .Where(f => f != null)
                    .Select(f => new AuthCredentialField
                    {
                        Name = f.Name,
                        DisplayName = f.DisplayName,
                        Description = f.Description,
                        IsSecret = f.IsSecret,
                        IsRequired = f.IsRequired
                    })
                    .ToList()
            };
        }

        private static AuthScheme ParseKind(string kind)
        {
            // A blank kind means BearerApiKey; an unknown kind throws, which rejects the whole
            // file.
            if (string.IsNullOrWhiteSpace(kind)) return AuthScheme.BearerApiKey;
            if (Enum.TryParse(kind, true, out AuthScheme parsed)) return parsed;
            throw new InvalidDataException($"unknown auth scheme '{kind}'.");
        }

        private static IReadOnlyDictionary<string, ParameterCapability> ToParameters(JObject parameters)
        {
            // Keys are case-insensitive, and a missing section gives an empty map rather than
            // null.
            var map = new Dictionary<string, ParameterCapability>(StringComparer.OrdinalIgnoreCase);
            if (parameters == null) return map;
            foreach (var property in parameters.Properties())
            {
                // An object spec maps onto ParameterCapability, while a bare value sets only
                // Default. For example "temperature": 0.7 gives Default 0.7 with no type or range,
                // and an array gives Default null.
                map[property.Name] = property.Value is JObject spec
                    ? spec.ToObject<ParameterCapability>()
                    : new ParameterCapability { Default = (property.Value as JValue)?.Value };
            }
            return map;
        }
    }

    /// <summary>What one scan of the providers folder found.</summary>
    public class CustomProvidersLoadResult
    {
        /// <summary>
        /// Descriptors in load order; their ids are unique ignoring case.
        /// </summary>
        public List<ProviderDescriptor> Descriptors { get; } = new List<ProviderDescriptor>();

        /// <summary>
        /// Keyed by provider id, ignoring case.
        /// </summary>
        public Dictionary<string, IReadOnlyList<string>> StaticModels { get; } =
            new Dictionary<string, IReadOnlyList<string>>(StringComparer.OrdinalIgnoreCase);

        public List<UserModelDetectionRule> ModelDetectionRules { get; } = new List<UserModelDetectionRule>();

        /// <summary>
        /// Holds both file-level failures and non-fatal notes such as ignored surfaces.
        /// </summary>
        public List<string> Warnings { get; } = new List<string>();
    }

    /// <summary>A provider file's own reasoning-detection patterns, consulted before the built-in ones.</summary>
    public class UserModelDetectionRule
    {
        /// <summary>
        /// The id of the descriptor loaded from the same file.
        /// </summary>
        public string ProviderId { get; set; }

        public IReadOnlyList<string> ReasoningPatterns { get; set; }

        public IReadOnlyList<string> NonReasoningPatterns { get; set; }
    }
}
