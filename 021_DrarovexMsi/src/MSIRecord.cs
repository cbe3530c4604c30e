using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
	/// Class used to encapsulate processing operations on an MSI record.
	/// </summary>
	/// <remarks>
	/// An instance of this class should not be constructed by modules outside
	/// this assembly.<br/>
	/// Instances of this class when returned from enumeration methods and properties
	/// are read-only.
	/// </remarks>
    public class MSIRecord : IReadOnlyList<string>, IDisposable
    {
        /// <summary>
        /// Once set, every member that checks the flag throws ObjectDisposedException, and the
        /// handle is null.
        /// </summary>
        bool _disposed;

        const string REPORT_INVALID_RECORD_HANDLE = "The record handle is invalid.";

        /// <summary>
        /// Initialise the instance of this class with the record handle.
        /// </summary>
        /// <param name="existingHandle">MSI record handle.</param>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception type here is appropriate.")]
        public MSIRecord(MSIHandle existingHandle)
        {
            if (existingHandle == null) throw new ArgumentNullException(nameof(existingHandle));

            // An invalid handle is rejected up front, so later API calls never see one from this
            // constructor.
            if (existingHandle.IsInvalid)
                throw new ArgumentException(REPORT_INVALID_RECORD_HANDLE, "existingHandle");

            // The record takes over the handle, and disposing the record disposes the handle.
            Handle = existingHandle;
        }

        /// <summary>
        /// Format the data in the record.
        /// </summary>
        /// <returns>Formatted data string.</returns>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception type here is appropriate.")]
        public string Format()
        {
            if (_disposed) throw new ObjectDisposedException(GetType().FullName);

            string data;
            // The null first argument means the record is formatted without a database handle.
            Utility.TranslateError(API.FormatRecord(null, Handle, out data));

            return data;
        }

        /// <summary>
        /// Get the number of fields in the record.
        /// </summary>
        /// <value>Number of fields in the record</value>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception type here is appropriate.")]
        public int Count
        {
            get
            {
                if (_disposed) throw new ObjectDisposedException(GetType().FullName);

                var count = API.RecordGetFieldCount(Handle);
                // -1 is the API's signal for a bad handle. It is turned into an invalid-handle
                // MSIException rather than returned as a count.
                if (count == -1)
                    throw new MSIException((int)WIN32Error.INVALID_HANDLE);
                return count;
            }
        }

        /// <summary>
        /// Get the contents of a field in the record.
        /// </summary>
        /// <param name="index">Index of the field.</param>
        /// <returns>Contents of the field.</returns>
        /// <exception cref="ObjectDisposedException" />
        /// <exception cref="ArgumentOutOfRangeException" />
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception type here is appropriate.")]
        public string this[int index]
        {
            get
            {
                if (_disposed) throw new ObjectDisposedException(GetType().FullName);

                // The range is checked against a fresh Count, which calls the API each time, so
                // indexing a record of n fields costs two native calls before the string is read.
                if (index < 0 || index >= Count) // Check that the indes is within the number of fields in the record
                    throw new ArgumentOutOfRangeException(nameof(index));
                // MSI field 0 is the format template, so caller index 0 maps to MSI field 1. For
                // example, this[2] reads MSI field 3.
                var fieldIndex = index + 1; // MSI index start at 1, not 0
                // Null fields come back as null rather than the empty string, so callers can tell
                // a null field from an empty one.
                if (API.RecordIsNull(Handle, (ushort)fieldIndex)) // Check for a null field
                    return null;

                Utility.TranslateError(API.RecordGetString(Handle, (ushort)fieldIndex, out var value));
                return value;
            }
        }

        /// <summary>
        /// Get an enumerator for individual fields in the record.
        /// </summary>
        /// <returns>An enumerator for field contents.</returns>
        /// <exception cref="ObjectDisposedException" />
        public IEnumerator<string> GetEnumerator()
        {
            // The count is read once up front, and each item still rechecks disposal through the
            // indexer.
            var count = Count;
            for (var i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Get an enumerator for individual fields in the record.
        /// </summary>
        /// <returns>An enumerator for field contents.</returns>
        /// <exception cref="ObjectDisposedException" />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="MSIRecord"/>.
        /// </returns>
        public override string ToString()
        {
            var strBuilder = new StringBuilder();

            strBuilder.AppendLine(GetType().FullName + ":");
            foreach (var s in this)
                strBuilder.AppendLine(s ?? "");

            // Trim drops the trailing newline left by the last AppendLine. Null fields print as
            // empty lines.
            return strBuilder.ToString().Trim();
        }

        /// <summary>
        /// Dispose of the object.
        /// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
			Justification = "All relevenat variables are nulled out.")]
        public void Dispose()
        {
            Dispose(true);
        }

        internal MSIHandle Handle { get; private set; }

        /// <summary>
        /// Dispose of the object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
                if (disposing)
                {
                    // Repeated calls are harmless, because the handle is disposed once and then
                    // nulled.
                    Handle?.Dispose();

                    Handle = null;
                }

            _disposed = true;
        }
    }
}
