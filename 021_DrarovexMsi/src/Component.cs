using System;
using System.Diagnostics.CodeAnalysis;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
	///<Summary>
	/// Class encapsulating information about a Windows Installer component.
	///</Summary>
	public class Component
    {
        readonly Guid componentID;

        /// <summary>
        /// Initialise the installation information for a Windows Installer component.
        /// </summary>
        /// <param name="id">Component's ID unique to the product</param>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
            Justification = "Exception type here is appropriate")]
        public Component(Guid id)
        {
            if (id == Guid.Empty)
                throw new ArgumentException("A product code must be specified.");

            componentID = id;

            string returnPath;
            ComponentState returnState;

            // LocateComponent reports its failure through the return code, so a failed lookup
            // throws here and no instance is built.
            Utility.TranslateError(API.LocateComponent(id, out returnState, out returnPath));

            // Only the local, run-from-source and source-absent states count as installed; any
            // other state leaves IsInstalled false but is still kept in State.
            IsInstalled = returnState == ComponentState.Local ||
                          returnState == ComponentState.Source ||
                          returnState == ComponentState.SourceAbsent;

            // An empty path from the lookup becomes null, so callers test Path for null and never
            // see an empty PathString.
            Path = String.IsNullOrEmpty(returnPath) ? null : new PathString(returnPath);

            State = returnState;
        }

        public bool IsInstalled { get; }

        public PathString Path { get; }

        public ComponentState State { get; }
    }
}
