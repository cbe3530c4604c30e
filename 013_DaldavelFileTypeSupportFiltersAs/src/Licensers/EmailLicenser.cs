/*
 * Loads the Aspose.Email license at most once. A lock makes parallel first calls agree on a single
 * license object.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.License;
using System.IO;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers
{
    public static class EmailLicenser
    {
        private static readonly object LicensingLockObject = new object();
        /// <summary>
        /// Stays null until a license object is created, and its value is the only record that
        /// loading has happened.
        /// </summary>
        private static Aspose.Email.License _license;

        public static void LoadLicense()
        {
            lock (LicensingLockObject)
            {
                if (_license != null)
                    return;

                var encodedLicense = new LicenseEncoder();

                using (Stream s = encodedLicense.GetEncodedLicense())
                {
                    _license = new Aspose.Email.License();
                    _license.SetLicense(s);
                    return;
                }
            }
        }
    }
}
