/*
 * Public contract for the package lifecycle: build a package from a manifest, sign it, verify it
 * against a certificate file or a loaded certificate, extract it, and read manifest data from a
 * package or a loose manifest file.
 */
using System.Security.Cryptography.X509Certificates;

namespace MideLix.Packaging
{
    public interface IDrarovexPacker
    {
        string Pack(string jsonManifestPath, string targetDirectory);
        void Unpack(string packagePath, string targetDirectory);
        void Sign(string packagePath, string certificatePath, string pwd);

        VerificationResult Verify(string packagePath, string certificatePath);
        VerificationResult Verify(string packagePath, X509Certificate2 certificate);

        IPackageManifest? ReadPackage(string packagePath);
        IPackageManifest? ReadManifest(string manifestPath);
    }
}
