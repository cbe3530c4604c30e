/*
 * Loads the Aspose.Pdf license from the assembly's encoded resource on the first LoadLicense call
 * and returns early on every later one.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.License;
using System.IO;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers
{
    public static class PdfLicenser
    {
        private static readonly object LicensingLockObject = new object();
        private static Aspose.Pdf.License _license = null;

        public static void LoadLicense()
        {
            lock (LicensingLockObject)
            {
                if (_license != null)
                    return;

                var licenser = new LicenseEncoder();
                // The stream holds the decoded license text in memory and is disposed as soon as
                // SetLicense returns.
                using (Stream s = licenser.GetEncodedLicense()) 
                {
                    _license = new Aspose.Pdf.License();
                    _license.SetLicense(s);
                    return;
                }
            }
        }
    }
}
