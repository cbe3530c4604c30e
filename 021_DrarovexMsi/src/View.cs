using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
    /// Class used to encapsulate processing of an MSI database view.
    /// </summary>
    /// <remarks>
    /// An instance of this class can be constructed <b>Database.OpenView</b> by passing it a valid query:
    /// <code>
    /// using(Database db = new Database("DiskID.msi"))
    /// {
    ///		View view = db.OpenView("SELECT Data, Type from _Streams");
    ///
    ///		foreach(IList&lt;string&gt; r in view)
    ///		{
    ///			Console.WriteLine(r[0]);
    ///		}
    ///
    ///     view.Close();
    ///		db.Close();
    ///	}
    /// </code>
    /// To ensure the integrity of the information, the caller should ensure that the view
    /// and the database are closed before the application exits.
    /// </remarks>
    public class View : IDisposable, IEnumerable<IList<string>>
    {
        bool disposed;
        readonly MSIHandle viewHandle;
        ICollection<List<string>> queryData;

        #region Constructor/Destructor

        /// <summary>
        /// Initialise an MSIView object.
        /// </summary>
        /// <param name="view">MSI record handle.</param>
        public View(MSIHandle view)
        {
            // The view takes over the handle, and closing or disposing the view releases it.
            viewHandle = view;
        }

        #endregion

        /// <summary>
        /// Fetch all records from the view.
        /// </summary>
        public void FetchAll()
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);

            // A fresh list is made on every call, so FetchAll re-executes the query and replaces
            // earlier results.
            queryData = new List<List<string>>();

            Utility.TranslateErrorRecord(API.ViewExecute(viewHandle));

            // Move through the result set copying the records into 
            // an array
            int result;
            do
            {
                MSIHandle returnedRecord;
                result = API.ViewFetch(viewHandle, out returnedRecord);

                switch (result)
                {
                    case (int)WIN32Error.SUCCESS: // More records
                        // Each row's strings are copied out before the record handle is released,
                        // so the rows stay valid after disposal.
                        using (var be = new MSIRecord(returnedRecord))
                        {
                            queryData.Add(new List<string>(be));
                        }
                        break;

                    case (int)WIN32Error.NO_MORE_ITEMS: // No more records
                        break;

                    default: // Some other error
                        Utility.TranslateError(result);
                        break;
                }
            } while (result == (int) WIN32Error.SUCCESS);
        }

        #region IEnumerable<IList<string>> Members

        /// <summary>
        /// Enumerator for MSI database rows.
        /// </summary>
        /// <returns>MSI view enumerator.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
			Justification = "All relevenat variables are nulled out.")]
        public IEnumerator<IList<string>> GetEnumerator()
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);

            // queryData is only filled by FetchAll, so enumerating before FetchAll has run fails
            // on a null collection.
            foreach (var dataRow in queryData)
            {
                yield return dataRow;
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose method to clean up this object.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Release the resources held by this object.
        /// </summary>
        /// <param name="disposing">If <b>true</b>, the view handle is disposed.</param>
        /// <remarks>
        /// Override this method if there are resources that need to be freed before garbage collection.
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
                if (disposing)
                {
                    viewHandle?.Dispose();
                }

            disposed = true;
        }

        /// <summary>
        /// Dispose of any outstanding resources held by this object.
        /// </summary>
        void Close()
        {
            // ViewClose is called only once and only while the view is live, and the handle is
            // disposed after it.
            if (!disposed && viewHandle != null)
            {
                API.ViewClose(viewHandle);
                Dispose(true);
            }
        }
    }
}
