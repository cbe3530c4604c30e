/*
 * Applies the Aspose.Imaging license a single time. PreviewImageUtils triggers it from its static
 * constructor before any image is loaded.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.License;
using System.IO;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers
{
    public static class ImagingLicenser
    {
        private static readonly object LicensingLockObject = new object();
        private static Aspose.Imaging.License _license;

        /// <summary>
        /// Sets the license for Aspose.Imaging.
        /// </summary>
        public static void LoadLicense()
        {
            // The check and the assignment sit under one lock, so two threads cannot both create
            // and set a license.
            lock (LicensingLockObject)
            {
                if (_license != null)
                    return;

                var encodedLicense = new LicenseEncoder();
                using (Stream s = encodedLicense.GetEncodedLicense())
                {
                    _license = new Aspose.Imaging.License();
                    _license.SetLicense(s);
                    return;
                }
            }
        }
    }
}
