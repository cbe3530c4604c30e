using System;
using System.Diagnostics.CodeAnalysis;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
	/// <summary>
	/// Represents an MSI database and encapsulates methods and properties for
	/// accessing MSI databases. 
	/// </summary>
	/// <remarks>
	/// This class is intended for access of an MSI database which is no yet installed, e.g. an MSI
	/// installation package. Such instances are useful if the information needed cannot
	/// be obtained using the <b>InstalledDatabase</b> class. 
	/// </remarks>
	public class Database : IDisposable
    {
        private readonly PathString databasePath;
        private MSIHandle databaseHandle;
        private bool disposed;

        private const string REPORT_NOT_OPEN = "The MSI database must be opened first.";
        private const string REPORT_NO_QUERY = "Query is blank.";

        /// <summary>
        /// Initialise an instance of the <b>Database</b> class.
        /// </summary>
        /// <param name="MSIPath">Path to an MSI database.</param>
        public Database(PathString MSIPath)
        {
            // The path is only stored here; nothing touches the file until Open is called.
            databasePath = MSIPath ?? throw new ArgumentNullException("MSIPath");
        }

        /// <summary>
        /// Opens the MSI database.
        /// </summary>
        /// <exception cref="ObjectDisposedException">If this instance has been disposed</exception>
        /// <param name="mode">Access mode.</param>
		/// <remarks>
		/// One only of the access modes can be specified in the method call. A combination
		/// of modes is not supported.
		/// </remarks>
        public void Open(DatabaseOpenMode mode)
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);

            // TranslateErrorRecord is used so the message can carry the installer's formatted
            // error record when opening fails. On success the handle is stored and IsOpen turns
            // true.
            Utility.TranslateErrorRecord(API.OpenDatabase(databasePath.ToString(), mode, out databaseHandle));
        }

        /// <summary>
        /// Execute an SQL query against the database.
        /// </summary>
        /// <param name="query">SQL query to execute.</param>
        public View OpenView(string query)
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);

            // IsOpen is false both before Open and after Close, so a closed database gives this
            // error only when the disposed check above has not already thrown.
            if (!IsOpen) // Check the database has been opened
                throw new InvalidOperationException(REPORT_NOT_OPEN);

            if (query == null) throw new ArgumentNullException(nameof(query));

            // A null query has already thrown, so this check only rejects the empty string.
            if (query == "") // Check that there is a query
                throw new ArgumentException(REPORT_NO_QUERY);

            MSIHandle newView;
            Utility.TranslateErrorRecord(API.DatabaseOpenView(databaseHandle, query, out newView));
            // The new View takes the view handle, and disposing that View is what releases it.
            return new View(newView);
        }

        /// <summary>
        /// Close the database.
        /// </summary>
        /// <remarks>
        /// Normal disposal of the object must not be done before this method is called.
        /// </remarks>
        public void Close()
        {
            // Close ends the object for good: disposed is set, so a later Open throws
            // ObjectDisposedException and the database cannot be reopened.
            Dispose(true); // Close the database
        }

        /// <summary>
        /// Checks whether the database is open or not.
        /// </summary>
        /// <value><b>true</b> if the database has been opened; <b>false</b> otherwise.</value>
        public bool IsOpen => !disposed && databaseHandle != null;

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="Database"/>.
        /// </returns>
        public override string ToString()
        {
            return $"{GetType().FullName}: path={databasePath}";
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

            // The flag is set even when disposing is false, so every later call throws
            // ObjectDisposedException whichever way the object was ended.
            disposed = true;
        }
    }
}
