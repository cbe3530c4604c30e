using System;
using System.Diagnostics.CodeAnalysis;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
	/// Represents an MSI database installed for an MSI product.
	/// </summary>
	/// <remarks>
	/// This class is intended for access of an MSI database associated with
	/// a <b>ProductInstance</b>. Such instances are useful if the information needed cannot
	/// be obtained using the <b>ProductInstance</b> class. 
	/// </remarks>
    public class InstalledDatabase : IDisposable
    {
        readonly Guid productCodeGUID;
        MSIHandle databaseHandle;
        bool disposed;

        const string REPORT_NOT_OPEN = "The MSI database must be opened first.";
        const string REPORT_NO_PROPERTY = "Property name is blank.";

        /// <summary>
        /// Initialise an instance of the <b>InstalledDatabase</b> class.
        /// </summary>
        /// <param name="productCode">Product code of an installed MSI product.</param>
        public InstalledDatabase(Guid productCode)
        {
            // An empty product code is not rejected here; it only surfaces as an installer error
            // when Open is called.
            productCodeGUID = productCode;
        }

        /// <summary>
        /// Opens the MSI database.
        /// </summary>
        /// <exception cref="ObjectDisposedException">If this instance has been disposed</exception>
        /// <remarks>
        /// As this class deals only with installed products, read-only access mode is assumed.
        /// This is the recommended access mode.
        /// </remarks>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception type here is appropriate.")]
        public void Open()
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);

            // Read-only access is given by OpenProduct itself, which takes no mode. Failure is
            // reported through TranslateError, without the thread's error record.
            Utility.TranslateError(API.OpenProduct(productCodeGUID, out databaseHandle));
        }

        /// <summary>
        /// Close the database.
        /// </summary>
        /// <remarks>
        /// Normal disposal of the object must not be done before this method is called.
        /// </remarks>
        public void Close()
        {
            Dispose(true);
        }

        /// <summary>
        /// Checks whether the database is open or not.
        /// </summary>
        /// <value><b>true</b> if the database has been opened; <b>false</b> otherwise.</value>
        public bool IsOpen => !disposed && databaseHandle != null;

        /// <summary>
        /// Get the value of an MSI property for the MSI product specified in the call
        /// to the constructor.
        /// </summary>
        /// <param name="propertyName">Name of the MSI property.</param>
        /// <returns>Value of the MSI property.</returns>
        /// <exception cref="ObjectDisposedException">If this instance has been disposed</exception>
        /// <exception cref="InvalidOperationException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception thrown are appropriate.")]
        public string GetProperty(string propertyName)
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);

            // Once disposed, IsOpen is false too, but the disposed check above throws first, so
            // the exception type shows which case applied.
            if (!IsOpen) // The database has been opened
                throw new InvalidOperationException(REPORT_NOT_OPEN);

            if (propertyName == null) // Check for something to do
                throw new ArgumentNullException("propertyName");

            if (propertyName == "")
                throw new ArgumentException(REPORT_NO_PROPERTY);

            var value = "";
            // The value is only returned after TranslateError passes; a failed lookup throws, and
            // an empty string is never passed on in its place.
            Utility.TranslateError(API.GetProductProperty(databaseHandle, propertyName, out value));
            return value;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="InstalledDatabase"/>.
        /// </returns>
        public override string ToString()
        {
            return $"{GetType().FullName}: product code={productCodeGUID}";
        }

	    /// <summary>
		/// Dispose of the object.
		/// </summary>
		/// <remarks>
		/// If the database is open, it is closed first.
		/// </remarks>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Close the database
        /// </summary>
        /// <param name="disposing">If true, the <b>MSIHandle</b> used to access the MSI database is disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls are harmless, because the handle is released once and then set to
            // null.
            if (!disposed)
                if (disposing) // If called from Dispose()
                {
                    databaseHandle?.Dispose();

                    databaseHandle = null;
                }

            // Set even when disposing is false, so this object cannot be reopened once Close has
            // run.
            disposed = true;
        }
    }
}
