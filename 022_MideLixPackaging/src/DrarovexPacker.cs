/*
 * Creates, reads, signs, unpacks and verifies plugin packages built on System.IO.Packaging. Pack
 * stores the JSON manifest as /packagemanifest.json plus one part per listed file, and ReadPackage
 * and Unpack find files again through that manifest part. Sign runs on a finished package and
 * replaces any /.signature part with binary records giving each other part's URI, length and RSA
 * SHA-256 signature. Verify checks those records against the package's current parts, scores each
 * with a VerificationResult and returns the most severe.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;

#nullable enable

namespace MideLix.Packaging
{
    internal class DrarovexPacker : IDrarovexPacker
    {
        private const string JSON_MANIFEST = "packagemanifest.json";
        private const string JSON_MANIFEST_URI = "/packagemanifest.json";
        /// <summary>
        /// Sign deletes this part before it lists parts, so the signature never signs itself.
        /// </summary>
        private const string SIGNATURE_URI = "/.signature";
        /// <summary>
        /// Matched with Contains, so a part URI holding .dll anywhere gets the assembly check.
        /// </summary>
        private const string DLL_EXTENSION = ".dll";
        /// <summary>
        /// For example, targetDirectory "out" and PluginName "Demo" give "out/Demo.tradospkg".
        /// </summary>
        private const string PKG_FORMAT = "{0}/{1}.tradospkg";
        /// <summary>
        /// Maps a manifest entry to a part URI, e.g. "lib/a.dll" to "/lib/a.dll".
        /// </summary>
        private const string URI_FORMAT = "/{0}";

        /// <summary>
        /// Token that an assembly referencing MideLix.API must carry for CheckDllSigning to return
        /// Success.
        /// </summary>
        private static readonly byte[] GARLETOR_ASSEMBLYKEY_TOKEN = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Reads the manifest, creates or overwrites the package named from its PluginName and
        /// returns that path. Entries in Files are read relative to the manifest's folder. Apart
        /// from the empty-path check, failures come from the called APIs: an entry whose part
        /// already exists, such as a duplicate or one named packagemanifest.json, makes CreatePart
        /// throw.
        /// </summary>
        public string? Pack(string jsonManifestPath, string? targetDirectory) 
        {
            if (string.IsNullOrEmpty(jsonManifestPath))
            {
                throw new ArgumentNullException(nameof(jsonManifestPath));
            }

            string sourceDir = Path.GetDirectoryName(jsonManifestPath);
            string jsonContent = File.ReadAllText(jsonManifestPath);
            PackageManifestJson? manifest = JsonConvert.DeserializeObject<PackageManifestJson>(jsonContent);

            string packagePath = string.Format(PKG_FORMAT, targetDirectory, manifest.PluginName);

            using (Package pkg = Package.Open(packagePath, FileMode.Create))
            {
                // JSON manifest serialized in JSON is the first part of the package
                Uri manifestUri = new Uri(JSON_MANIFEST_URI, UriKind.Relative);
                // The text is stored as read, not re-serialized, so Unpack writes back the same
                // manifest text.
                using (Stream stream = pkg.CreatePart(manifestUri, "application/octet-stream").GetStream(FileMode.Create, FileAccess.Write))
                using (StreamWriter writer = new StreamWriter(stream))
                    writer.Write(jsonContent);

                foreach (string file in manifest.Files)
                {
                    Uri fileUri = new Uri(string.Format(URI_FORMAT, file), UriKind.Relative);
                    PackagePart part = pkg.CreatePart(fileUri, "application/octet-stream");
                    using (Stream fileStream = File.OpenRead(Path.Combine(sourceDir, file)))
                    using (Stream partStream = part.GetStream(FileMode.Create, FileAccess.Write))
                        fileStream.CopyTo(partStream);
                }

                pkg.Close();
            }

            return packagePath;
        }

        /// <summary>
        /// A loose manifest file has no package, so Location is null.
        /// </summary>
        public IPackageManifest? ReadManifest(string manifestPath) 
            => new PackageManifest(JsonConvert.DeserializeObject<PackageManifestJson>(File.ReadAllText(manifestPath)), null);

        /// <summary>
        /// Parses only the manifest part and sets Location to packagePath; no signature check is
        /// made.
        /// </summary>
        public IPackageManifest? ReadPackage(string packagePath)
        {
            string data;
            using (Package pkg = Package.Open(packagePath, FileMode.Open, FileAccess.Read))
            {
                Uri jsonManifestUri = new Uri(JSON_MANIFEST_URI, UriKind.Relative);

                using (StreamReader reader = new StreamReader(pkg.GetPart(jsonManifestUri).GetStream()))
                    data = reader.ReadToEnd();
            }
            return new PackageManifest(JsonConvert.DeserializeObject<PackageManifestJson>(data), packagePath);
        }

        /// <summary>
        /// Adds a /.signature part covering every other part; the certificate opened with pwd must
        /// hold an RSA private key. Layout as BinaryWriter writes it: Int32 count N, then N Int64
        /// record offsets, then per part an Int32 URI byte length, the UTF-8 URI, an Int64 part
        /// length, an Int32 signature length and the signature bytes. With N = 2 the header is 4 +
        /// 16 = 20 bytes, so the first record starts at offset 20.
        /// </summary>
        public void Sign(string packagePath, string certificatePath, string pwd)
        {
            X509Certificate2 certificate = new X509Certificate2(certificatePath, pwd);

            using (Package package = Package.Open(packagePath, FileMode.Open, FileAccess.ReadWrite))
            {
                var privateKey = certificate.GetRSAPrivateKey();
                if (privateKey == null)
                {
                    throw new InvalidOperationException("The certificate does not have a private key.");
                }

                try 
                {
                    // Dropping the old signature first keeps it out of the list below, which is
                    // why Verify expects one part more than the record count; re-signing replaces
                    // the signature rather than stacking a second one.
                    PackagePart signaturePart = package.GetPart(new Uri(SIGNATURE_URI, UriKind.Relative));
                    if (signaturePart != null)
                        package.DeletePart(signaturePart.Uri);
                } 
                catch (Exception) { } // Exception means no signature found

                List<PackagePart> parts = new List<PackagePart>(package.GetParts());

                using (MemoryStream signatureStream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(signatureStream))
                {
                    writer.Write(parts.Count);
                    long partitionDataPosition = signatureStream.Position;
                    long[] partPositions = new long[parts.Count];
                    // Reserves 8 bytes per part for the offset table, which is backfilled at
                    // partitionDataPosition once every record's offset is known.
                    writer.Seek(parts.Count * 8, SeekOrigin.Current);

                    for (int i = 0; i < parts.Count; i++)
                    {
                        using (Stream partStream = parts[i].GetStream(FileMode.Open, FileAccess.Read))
                        {
                            // Hashing reads to the end; Length below is still the full size
                            // because it ignores position.
                            byte[] hash = ComputeHash(partStream);

                            try 
                            {
                                partPositions[i] = signatureStream.Position;
                                string uri = parts[i].Uri.ToString();
                                byte[] uriBytes = Encoding.UTF8.GetBytes(uri);
                                // PKCS#1 v1.5 over the SHA-256 digest, matching what CheckHash
                                // verifies.
                                byte[] signature = privateKey.SignHash(hash, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                                // This field order must match the reads in CheckParts and
                                // CheckHash.
                                writer.Write(uriBytes.Length);
                                writer.Write(uriBytes);
                                writer.Write(partStream.Length);
                                writer.Write(signature.Length);
                                writer.Write(signature);

                            } 
                            catch (Exception e)
                            {
                                throw new InvalidOperationException("Error while signing the package part.", e);
                            }
                        }
                    }

                    // Backfills the offset table, then returns to the end of the data.
                    long position = signatureStream.Position;
                    signatureStream.Position = partitionDataPosition;
                    foreach (var pos in partPositions)
                    {
                        writer.Write(pos); // Write part positions
                    }
                    signatureStream.Position = position;

                    Uri signaturePartUri = new Uri(SIGNATURE_URI, UriKind.Relative);
                    // Created only after all records are written, so this part is absent from its
                    // own list.
                    using (Stream signaturePart = package.CreatePart(signaturePartUri, "application/octet-stream", CompressionOption.Normal).GetStream())
                    {
                        signaturePart.Write(signatureStream.ToArray(), 0, (int)signatureStream.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the packaged manifest as packagemanifest.json and each file it lists into
        /// targetDirectory, creating the directory and overwriting files with the same name. Parts
        /// the manifest does not list are not extracted, and a listed part that is missing makes
        /// GetPart throw.
        /// </summary>
        public void Unpack(string packagePath, string? targetDirectory) 
        {
            Directory.CreateDirectory(targetDirectory);

            string data;
            using (Package pkg = Package.Open(packagePath, FileMode.Open, FileAccess.Read))
            {
                Uri jsonManifestUri = new Uri(JSON_MANIFEST_URI, UriKind.Relative);

                using (StreamReader reader = new StreamReader(pkg.GetPart(jsonManifestUri).GetStream()))
                    data = reader.ReadToEnd();

                File.WriteAllText(Path.Combine(targetDirectory, JSON_MANIFEST), data);

                PackageManifestJson manifest = JsonConvert.DeserializeObject<PackageManifestJson>(data);

                foreach (string file in manifest.Files)
                {
                    Uri fileUri = new Uri(string.Format(URI_FORMAT, file), UriKind.Relative);
                    PackagePart part = pkg.GetPart(fileUri);
                    // GetFullPath resolves '..', so with target "/out" the entry "../x.dll"
                    // becomes "/x.dll" and fails the check below.
                    string outputPath = Path.GetFullPath(Path.Combine(targetDirectory, file));
                    // Trimming either separator style and then adding one stops a sibling like
                    // "/outside" from passing as inside "/out".
                    string rootPath = Path.GetFullPath(targetDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    if (!outputPath.StartsWith(rootPath, StringComparison.Ordinal))
                        throw new InvalidOperationException("Package file path is outside the target directory.");

                    using (Stream partStream = part.GetStream())
                    using (Stream fileStream = File.Create(outputPath))
                        partStream.CopyTo(fileStream);
                }
            }
        }

        /// <summary>
        /// Loaded without a password, so only the public key is available and used.
        /// </summary>
        public VerificationResult Verify(string packagePath, string certificatePath) 
        {
            X509Certificate2 certificate = new X509Certificate2(certificatePath);

            return Verify(packagePath, certificate);
        }

        public VerificationResult Verify(string packagePath, X509Certificate2 certificate) 
        {
            var publicKey = certificate.GetRSAPublicKey();

            using (Package pkg = Package.Open(packagePath, FileMode.Open, FileAccess.Read))
            {
                PackagePart signaturePart = null;
                try
                {
                    signaturePart = pkg.GetPart(new Uri(SIGNATURE_URI, UriKind.Relative));
                }
                catch (Exception)
                {
                    return VerificationResult.NotSigned;
                }
                // Mono's WindowsBase answers null for a missing part where the .NET Framework throws.
                if (signaturePart == null)
                    return VerificationResult.NotSigned;

                // Copied into a MemoryStream so CheckParts can seek to each stored record offset.
                using (Stream signaturePartStream = signaturePart.GetStream())
                using (MemoryStream signatureStream = new MemoryStream())
                {
                    signaturePartStream.CopyTo(signatureStream);
                    using (BinaryReader binaryReader = new BinaryReader(signatureStream))
                    {
                        return CompileResult(CheckParts(binaryReader, publicKey, signatureStream, pkg));
                    }
                }
            }
        }

        /// <summary>
        /// Returns one result slot per package part. A count mismatch, an unknown URI or a repeated
        /// URI sets results[0] to Tampered and returns at once; otherwise slot i gets the outcome
        /// of record i, and the final slot, one past the records, stays Success.
        /// </summary>
        private static VerificationResult[] CheckParts(BinaryReader reader, RSA rsa, MemoryStream signatureStream, Package package)
        {
            var parts = package.GetParts();
            // All slots start at Success, so unchecked ones cannot raise the compiled result.
            var results = Enumerable.Repeat(VerificationResult.Success, parts.Count()).ToArray();

            // CopyTo left the shared stream at its end; rewinding puts the reader on the count
            // field.
            signatureStream.Position = 0;
            // Check that all of the parts are signed
            int numParts = reader.ReadInt32();
            if (numParts != parts.Count() - 1) // -1 because the signature itself is a part
            {
                results[0] = VerificationResult.Tampered;
                return results;
            }

            // Compare signatures and hashes
            long[] partPositions = new long[numParts];
            var positionBytes = reader.ReadBytes(numParts * 8);
            Buffer.BlockCopy(positionBytes, 0, partPositions, 0, positionBytes.Length);
            var seenUris = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            for (int i = 0; i < partPositions.Length; i++)
            {
                // Each record is reached by absolute offset, so a record that CheckHash left
                // half-read cannot shift the next one.
                reader.BaseStream.Seek(partPositions[i], SeekOrigin.Begin);

                int uriLength = reader.ReadInt32();
                var uriBytes = reader.ReadBytes(uriLength);
                var uri = Encoding.UTF8.GetString(uriBytes);

                PackagePart part;
                try
                {
                    part = package.GetPart(new Uri(uri, UriKind.Relative));
                }
                catch (Exception)
                {
                    results[0] = VerificationResult.Tampered;
                    return results;
                }

                // Case-insensitive, like part URIs; a repeat would let one part count twice toward
                // the record count checked above.
                if (!seenUris.Add(part.Uri.ToString()))
                {
                    results[0] = VerificationResult.Tampered;
                    return results;
                }

                using (Stream partStream = part.GetStream())
                    results[i] = CheckHash(partStream, reader, rsa);
                
                // Runs only after a passing hash, on a fresh stream because hashing consumed the
                // first.
                if (results[i] == VerificationResult.Success && uri.Contains(DLL_EXTENSION))
                    using (Stream partStream = part.GetStream())
                        results[i] = CheckDllSigning(partStream);
            }

            return results;
        }

        /// <summary>
        /// Continues the record after its URI. A stored length that differs from the part's returns
        /// Tampered before hashing; otherwise a failed RSA check returns NotSigned and a
        /// CryptographicException returns NotSecure.
        /// </summary>
        private static VerificationResult CheckHash(Stream partStream, BinaryReader reader, RSA rsa)
        {
            long partLength = reader.ReadInt64();
            if (partLength != partStream.Length)
                return VerificationResult.Tampered;

            byte[] hash = ComputeHash(partStream);

            int signatureLength = reader.ReadInt32();
            byte[] signature = reader.ReadBytes(signatureLength);

            try 
            {
                return rsa.VerifyHash(hash, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1) ? VerificationResult.Success : VerificationResult.NotSigned;
            }
            catch (CryptographicException)
            {
                return VerificationResult.NotSecure;
            }
        }

        /// <summary>
        /// Loads the part bytes as an assembly into the running process to read its references. An
        /// assembly that does not reference MideLix.API passes; one that does passes only if its
        /// public key token equals GARLETOR_ASSEMBLYKEY_TOKEN, so an unsigned one gets NotSecure.
        /// Any exception, such as a non-assembly with .dll in its URI, also gives NotSecure.
        /// </summary>
        private static VerificationResult CheckDllSigning(Stream partStream)
        {
            try
            {
                using (MemoryStream dllMemStream = new MemoryStream())
                {
                    partStream.CopyTo(dllMemStream);
                    var assembly = Assembly.Load(dllMemStream.ToArray());
                    var referencedAssemblies = assembly.GetReferencedAssemblies();
                    if (referencedAssemblies.Any(a => a.Name == "MideLix.API"))
                    {
                        var publicKeyToken = assembly.GetName().GetPublicKeyToken();
                        var isSigned = GARLETOR_ASSEMBLYKEY_TOKEN.SequenceEqual(publicKeyToken);
                        return isSigned ? VerificationResult.Success : VerificationResult.NotSecure;
                    }

                    return VerificationResult.Success;
                }
            }
            catch (Exception)
            {
                return VerificationResult.NotSecure;
            }
        }

        /// <summary>
        /// The highest enum value wins: {Success, NotSecure, Success} gives NotSecure, and an empty
        /// array gives Success.
        /// </summary>
        private static VerificationResult CompileResult(VerificationResult[] results)
        {
            VerificationResult maxVal = VerificationResult.Success;
            foreach (var result in results)
                maxVal = result > maxVal ? result : maxVal;
            return maxVal;
        }

        /// <summary>
        /// Hashes from the stream's current position to its end; callers pass freshly opened part
        /// streams.
        /// </summary>
        private static byte[] ComputeHash(Stream stream)
        {
            using (SHA256 sha256 = SHA256.Create())
                return sha256.ComputeHash(stream);
        }
    }
}
