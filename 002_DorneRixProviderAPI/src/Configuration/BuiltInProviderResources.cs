/*
 * Reads resources embedded in this assembly under a fixed namespace prefix and returns them as
 * bytes, UTF-8 text or lowercase hex SHA-256 digests, and parses the built-in provider manifest
 * from one of them. LoadManifest calls ReadResourceText, which calls ReadResourceBytes. Resource
 * hashes and file hashes both end in ComputeSha256, so their strings can be compared directly.
 * BuiltInIds reduces a manifest to its usable provider ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace DorneRix.Provider.API.Configuration
{
    public static class BuiltInProviderResources
    {
        private const string ResourceNamespace = "DorneRix.Provider.API.BuiltInProviders";

        /// <summary>
        /// Never throws. A missing or blank resource, invalid JSON, or a document that is the JSON
        /// literal null each yields an empty manifest with schema version 1, so a caller cannot
        /// tell an absent manifest from a broken one.
        /// </summary>
        public static BuiltInManifest LoadManifest()
        {
            string text = ReadResourceText("manifest.json");
            if (string.IsNullOrWhiteSpace(text))
            {
                return new BuiltInManifest { SchemaVersion = 1, Providers = new List<BuiltInManifestEntry>() };
            }

            try
            {
                var manifest = JsonConvert.DeserializeObject<BuiltInManifest>(text);
                if (manifest == null)
                {
                    manifest = new BuiltInManifest { SchemaVersion = 1, Providers = new List<BuiltInManifestEntry>() };
                }
                return manifest;
            }
            catch
            {
                return new BuiltInManifest { SchemaVersion = 1, Providers = new List<BuiltInManifestEntry>() };
            }
        }

        /// <summary>
        /// Returns null instead of throwing when no resource has that name. The whole resource is
        /// buffered in memory before it is returned.
        /// </summary>
        public static byte[] ReadResourceBytes(string resourceName)
        {
            Assembly asm = typeof(BuiltInProviderResources).Assembly;
            // Example: "manifest.json" is looked up as
            // "DorneRix.Provider.API.BuiltInProviders.manifest.json". Any other embedded name
            // returns null.
            string fullName = ResourceNamespace + "." + resourceName;
            using (Stream stream = asm.GetManifestResourceStream(fullName))
            {
                if (stream == null)
                {
                    return null;
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }

        public static string ReadResourceText(string resourceName)
        {
            byte[] bytes = ReadResourceBytes(resourceName);
            // Null is passed through, so a missing resource stays distinct from an empty one,
            // which decodes to "".
            return bytes != null ? Encoding.UTF8.GetString(bytes) : null;
        }

        public static string ComputeResourceSha256(string resourceName)
        {
            byte[] bytes = ReadResourceBytes(resourceName);
            return bytes != null ? ComputeSha256(bytes) : null;
        }

        /// <summary>
        /// Each hash byte becomes two lowercase hex digits, and "x2" zero-pads, so byte 0x0A
        /// becomes "0a". A 32-byte digest gives a 64-character string.
        /// </summary>
        public static string ComputeSha256(byte[] bytes)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        public static string ComputeFileSha256(string filePath)
        {
            // A path that does not exist yields null, matching what ComputeResourceSha256 returns
            // for a missing resource.
            if (!File.Exists(filePath)) return null;
            return ComputeSha256(File.ReadAllBytes(filePath));
        }

        public static IReadOnlyCollection<string> BuiltInIds(BuiltInManifest manifest)
        {
            // A null manifest or a null provider list gives an empty collection. Null entries and
            // blank ids are skipped, and duplicate ids are kept in manifest order.
            if (manifest?.Providers == null) return Array.Empty<string>();
            return manifest.Providers
                .Where(p => !string.IsNullOrWhiteSpace(p?.Id))
                .Select(p => p.Id)
                .ToList();
        }
    }

    public class BuiltInManifest
    {
        [JsonProperty("schemaVersion")]
        public int SchemaVersion { get; set; }

        [JsonProperty("providers")]
        public List<BuiltInManifestEntry> Providers { get; set; } = new List<BuiltInManifestEntry>();
    }
}
