using System;
using System.IO;
using ManagedCompactEncodingDetector;

// Prints the encoding of the file named on the command line, as EncodingDetector tells it.
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: DetectEncoding <file>");
            return 2;
        }

        using (var stream = File.OpenRead(args[0]))
        {
            var encoding = new EncodingDetector().Detect(stream);
            Console.WriteLine(encoding == null ? "unknown" : encoding.WebName);
        }
        return 0;
    }
}
