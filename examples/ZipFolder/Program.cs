using System;
using System.IO;
using SylaTo;

// Zips a folder into a file and unzips it again into the TEMP folder through ZipUtils, listing what came out.
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: ZipFolder <folder> <zip file>");
            return 2;
        }

        var zipFile = new ZipUtils().CompressAtTemp(args[0], args[1]);
        Console.WriteLine("Zipped to " + zipFile);

        var extracted = ZipUtils.ExtractZip(zipFile);
        Console.WriteLine("Unzipped to " + extracted);
        foreach (var file in Directory.GetFiles(extracted, "*", SearchOption.AllDirectories))
            Console.WriteLine("  " + file.Substring(extracted.Length + 1));

        ZipUtils.deleteZip(extracted);
        return 0;
    }
}
