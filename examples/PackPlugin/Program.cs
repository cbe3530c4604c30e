/*
 * The package value returned by Pack is the handle every later call takes, so the steps must run
 * in this order. Each step prints one line, and the program returns 0 unless a call throws.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using MideLix.Packaging;

// Packs a plug-in manifest and its files, signs the package with a .pfx, verifies it, reads its manifest and unpacks it.
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length != 4)
        {
            Console.Error.WriteLine("usage: PackPlugin <packagemanifest.json> <target folder> <certificate.pfx> <password>");
            return 2;
        }

        var packer = DrarovexPackaging.Packer();
        var certificate = new X509Certificate2(args[2], args[3]);

        var package = packer.Pack(args[0], args[1]);
        Console.WriteLine("Packed " + package);
        // Verifying before and after signing shows what the signature changes; both checks use the
        // certificate loaded from the same .pfx.
        Console.WriteLine("Before signing: " + packer.Verify(package, certificate));

        // Sign takes the .pfx path and password itself rather than the certificate loaded above.
        packer.Sign(package, args[2], args[3]);
        Console.WriteLine("After signing: " + packer.Verify(package, certificate));

        var manifest = packer.ReadPackage(package);
        Console.WriteLine("Manifest: " + manifest.PluginName + " " + manifest.Version + " by " + manifest.Author);

        // The unpack folder sits inside the target folder and is named after the plug-in name read
        // back from the manifest.
        var unpacked = Path.Combine(args[1], manifest.PluginName);
        packer.Unpack(package, unpacked);
        Console.WriteLine("Unpacked to " + unpacked + ": " + string.Join(", ", manifest.Files));
        return 0;
    }
}
