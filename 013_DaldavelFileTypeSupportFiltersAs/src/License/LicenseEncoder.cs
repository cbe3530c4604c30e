using System;
using System.Linq;
using System.IO;
using System.Reflection;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.License
{
    /// <summary>
    /// Class for encoding and decoing the license file(s).
    /// </summary>
    class LicenseEncoder
    {
        /// <summary>
        /// The file name of the encoded license.
        /// </summary>
        private const string EncodedFileName = "enc.dat";

        /// <summary>
        /// Reads in the Aspose license, encodes it using a very simple XOR, and writes
        /// it to a file with the name <see cref="EncodedFileName"/> in the same directory.
        /// </summary>
        /// <param name="path">The path to the Aspose license file.</param>
        /// <returns>The path of the new file containing the encoded license.</returns>
        internal string GenerateEncodedLicenseFile(string path)
        {
            // Reads the whole licence as text, so the encoded file keeps the same number of
            // characters as the source.
            string sourceContent = File.ReadAllText(path);
            string encodedStr = EncodeDecodeLicense(sourceContent);

            // The encoded file is written next to the source licence, and any earlier file with
            // that name is replaced.
            string encFileDir = Path.GetDirectoryName(path);
            string encFilePath = Path.Combine(encFileDir, EncodedFileName);

            using (FileStream fsSource = new FileStream(encFilePath, FileMode.Create))
            using (StreamWriter sw = new StreamWriter(fsSource))
            {
                sw.Write(encodedStr);
                return encFilePath;
            }
        }

        /// <summary>
        /// Reads in and decodes the encoded Aspose license.
        /// </summary>
        /// <returns>A stream with the content of the decoded license.</returns>
        internal Stream GetEncodedLicense()
        {
            // Finds the first embedded resource whose name ends with the encoded file name. First
            // throws if no such resource is embedded in this assembly.
            Assembly assembly = Assembly.GetExecutingAssembly();
            string resourcePath = assembly
                .GetManifestResourceNames().First(x => x.EndsWith(EncodedFileName));

            using (Stream resourceStream = assembly
                .GetManifestResourceStream(resourcePath))
            using (var sr = new StreamReader(resourceStream))
            {
                string encodedLicense = sr.ReadToEnd();
                // Applying the same XOR again undoes the encoding, so this call decodes the
                // resource text.
                string encodedBytes = EncodeDecodeLicense(encodedLicense);

                // The caller owns the returned stream and must dispose it. The reader and resource
                // stream are closed before it is returned.
                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(encodedBytes));
            }
        }

        /// <summary>
        /// Encodes or decodes the license with a very simple XOR with the
        /// chosen number.
        /// </summary>
        /// <param name="input">The file content to encode or decode.</param>
        /// <returns>The resulting string of the encoding or decoding.</returns>
        internal string EncodeDecodeLicense(string input)
        {
            const int keyForXor = 94;
            
            char[] inputBytes = input.ToCharArray();
            string resultString = string.Empty;

            foreach (char b in inputBytes)
            {
                var resultingChar = b ^ keyForXor;
                // Appending to a string copies it every time, so the cost grows with the square of
                // the length. That is acceptable only for short inputs such as a licence.
                resultString = resultString + ((char)resultingChar);
            }

            return resultString;
        }
    }
}
