using System.ComponentModel;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
    /// This class provides some basic utility methods.
    /// </summary>
    public static class Utility
    {
        const string REPORT_UNKNOWN_ERROR = "Cannot determine MSI error.";

        /// <summary>
        /// Used to translate an MSI API result into a .NET exception.
        /// </summary>
        /// <exception cref="MSIException" />
        public static void TranslateError(int win32Error)
        {
            // Was there any errors?
            if (win32Error != (int)WIN32Error.SUCCESS)
                throw new MSIException(win32Error);
        }

        /// <summary>
        /// Used to translate an MSI API result into a .NET exception.
        /// </summary>
        /// <exception cref="MSIException" />
        public static void TranslateErrorRecord(int win32Error)
        {
            // Was there any errors?
            if (win32Error != (int)WIN32Error.SUCCESS)
            {
                // The thread's error record is tried first, then the generic Win32 text. A failed
                // read of the record yields the fixed unknown-error text instead.
                var message = GetLastErrorString() ?? 
                    $"Return value {win32Error}. {new Win32Exception(win32Error).Message}";
                throw new MSIException(win32Error, message);
            }
        }

        /// <summary>
        /// Retrieve the error record set on the thread.
        /// </summary>
        /// <returns>Record data set on the thread.</returns>
        internal static MSIRecord GetLastErrorRecord()
        {
            var result = API.GetLastErrorRecord();
            // A null result means no error record is set on the thread, and it is passed on as
            // null rather than wrapped.
            if (result == null)
                return null;
            return new MSIRecord(result);
        }

        /// <summary>
        /// Translate the error record set on the thread to a string.
        /// </summary>
        /// <returns>String for error record set on the thread.</returns>
        internal static string GetLastErrorString()
        {
            try
            {
                // The record is disposed once it has been formatted, which releases its handle.
                using var lastErrorRecord = GetLastErrorRecord();
                return lastErrorRecord?.Format();
            }
            catch
            {
                // Fall-back behaviour
                return REPORT_UNKNOWN_ERROR;
            }
        }
    }
}
