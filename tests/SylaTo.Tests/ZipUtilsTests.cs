using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using SylaTo;
using Xunit;

namespace SylaTo.Tests
{
    public class ZipUtilsTests : IDisposable
    {
        private readonly string _work = Path.Combine(Path.GetTempPath(), "zipUtilsTests_" + Guid.NewGuid().ToString("N"));
        private readonly string _oldTemp = Environment.GetEnvironmentVariable("TEMP");

        public ZipUtilsTests()
        {
            Directory.CreateDirectory(_work);
            Environment.SetEnvironmentVariable("TEMP", _work);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TEMP", _oldTemp);
            Directory.Delete(_work, true);
        }

        [Fact]
        public void ZipsAFolderAndExtractsItAgain()
        {
            var source = Path.Combine(_work, "source");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "first");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "second");
            var zipFile = Path.Combine(_work, "out.zip");

            new ZipUtils().CompressAtTemp(source, zipFile);
            var extracted = ZipUtils.ExtractZip(zipFile);

            Assert.Equal("first", File.ReadAllText(Path.Combine(extracted, "a.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(extracted, "sub", "b.txt")));
            ZipUtils.deleteZip(extracted);
            Assert.False(Directory.Exists(extracted));
        }

        [Fact]
        public void RefusesAnEntryThatResolvesOutsideTheTargetFolder()
        {
            var zipFile = Path.Combine(_work, "evil.zip");
            using (var zip = new ZipOutputStream(File.Create(zipFile)))
            {
                zip.PutNextEntry(new ZipEntry("../escaped.txt"));
                zip.Write(new byte[] { 65 }, 0, 1);
            }

            Assert.Throws<InvalidDataException>(() => ZipUtils.ExtractZip(zipFile));
            Assert.False(File.Exists(Path.Combine(_work, "escaped.txt")));
        }
    }
}
