using System;
using Drarovex.Chainer.Customisation;
using System.Text;
using System.IO;
using Drarovex.Common;
using System.Collections;
using System.Collections.Generic;
using NLog;
using System.Diagnostics;

namespace Drarovex.Chainer
{
    #region InstallerPackage class
    // Implements the following interfaces:
    //      Drarovex.Chainer.Customisation.InstallerPackageInterface
    //      IDisposable
    /// <summary>
    /// An installer file and the resources specific to the installer type. 
    /// </summary>
    internal abstract class InstallerPackage : IDisposable, InstallerPackageInterface
    {
        #region Class constants
        #region Preparation Strings

        /// <summary>
        /// In these strings {0} is the package name and {1}, where present, is the installed
        /// version.
        /// </summary>
        protected const string REPORT_INSTALLING_PACKAGE = "Package '{0}' should be installed.";
        protected const string REPORT_REMOVING_PACKAGE = "Package '{0}' should be removed.";
        protected const string REPORT_REPAIRING_PACKAGE = "Package '{0}' should be repaired.";
        protected const string REPORT_ALREADY_INSTALLED = "Package '{0}' is already installed.";
        protected const string REPORT_HIGHER_VERSION_INSTALLED = "A higher version of package '{0}' is already installed: {1}.";
        protected const string REPORT_HIGHER_VERSION_FEATURES_MISMATCH = "Features of '{0}' could not be added or removed because a higher version is installed: {1}";
        protected const string REPORT_LOWER_VERSION_INSTALLED = "A lower version of package '{0}' is already installed: {1}.";
        protected const string REPORT_PATCH_REINSTALL = "Package '{0}' will be installed and patched.";
        protected const string REPORT_NEW_INSTALL = "Package '{0}' is absent and will be installed.";
        protected const string REPORT_UPGRADE_INSTALL = "Package '{0}' will be installed as an upgrade.";
        protected const string REPORT_FEATURE_CHANGE = "Package '{0}' will be reinstalled to add and remove features.";
        protected const string REPORT_NOT_PRESENT = "Package '{0}' is not installed.";
        protected const string REPORT_NORMAL_REMOVAL = "Package '{0}' will be removed.";
        protected const string REPORT_MISSING_PACKAGE_REGISTRATION = "Package '{0}' should have been registered.";
        protected const string REPORT_RETAINING_REGISTERED_PACKAGE = "Package '{0}' will not be uninstalled because of other registrations.";
        protected const string REPORT_REMOVING_UNREGISTERED_PACKAGE = "Package '{0}' is missing expected registrations and will be removed.";
        protected const string REPORT_MISSING_REGISTERED_PACKAGE = "Package '{0}' is registered for this suite but not installed on the system.";
        protected const string REPORT_NO_REGISTRATIONS_SO_REMOVE = "Package '{0}' has no other registrations and will be removed and deregistered.";
        protected const string REPORT_PACKAGE_IN_USE = "Package '{0}' is registered in other suites and will not be removed.";
        protected const string REPORT_PACKAGE_IN_PHANTOM_USE = "Package '{0}' was installed by a non-tracking application and will not be removed.";

        #endregion Preparation Strings

        #region Result Strings
        protected const string REPORT_SUCCESSFUL_INSTALLATION = "Package '{0}' was successfully installed.";
        protected const string REPORT_SUCCESSFUL_INSTALLATION_REBOOT = "Package '{0}' was successfully installed. System reboot is required.";
        protected const string REPORT_SUCCESSFUL_REMOVAL = "Package '{0}' was successfully removed.";
        protected const string REPORT_SUCCESSFUL_REMOVAL_REBOOT = "Package '{0}' was successfully removed. System reboot is required.";
        protected const string REPORT_SUCCESSFUL_REPAIR = "Package '{0}' was successfully repaired.";
        protected const string REPORT_SUCCESSFUL_REPAIR_REBOOT = "Package '{0}' was successfully repaired. System reboot is required.";
        /// <summary>
        /// Here {1} takes the error detail, which is appended after the sentence.
        /// </summary>
        protected const string REPORT_INSTALL_ERROR = "Package '{0}' could not be installed. {1}";
        protected const string REPORT_REMOVE_ERROR = "Package '{0}' could not be removed. {1}";
        protected const string REPORT_REPAIR_ERROR = "Package '{0}' could not be repaired. {1}";
        #endregion Result Strings

        /// <summary>
        /// These two messages are used only by the constructor's argument checks.
        /// </summary>
        private const string REPORT_NO_NAME = "Package name cannot be blank.";
        private const string REPORT_NO_PACKAGE_PATH = "Package path cannot be blank.";
        #endregion Class constants

        #region Fields
        protected bool disposed = false;
        /// <summary>
        /// This holds TaskResultTypes.None until an operation stores its own result.
        /// </summary>
        protected TaskResult opResult = new TaskResult(TaskResultTypes.None, false);
        protected ICollection<TokenString> otherFiles = new List<TokenString>();
        private readonly TokenString packagePath;
        #endregion Fields

        #region Constructors/Destructors

        /// <summary>
        ///		The constructor is called by subclasses after the installer file
        ///		is verified, and the title found.
        /// </summary>
        /// <param name="name">Package name</param>
        /// <param name="pathToPackage">Expanded path to the package source file</param>
        /// <returns>None.</returns>
        protected InstallerPackage(string name, TokenString pathToPackage)
        {
            Trace.WriteLine("InstallerPackage.InstallerPackage");
            if (name == null)
                throw new ArgumentNullException("name");
            // The cast to object forces a reference null check, so any == operator TokenString
            // defines is never run on a null argument.
            if ((object)pathToPackage == null)
                throw new ArgumentNullException("pathToPackage");
            // Null is checked first so that Trim cannot throw here; a name of only whitespace is
            // rejected like an empty one.
            if (name.Trim() == "")
                throw new ArgumentException(REPORT_NO_NAME, "name");
            // A path that is present but empty is rejected here, after the null check has passed.
            if (pathToPackage.IsEmpty)
                throw new ArgumentException(REPORT_NO_PACKAGE_PATH, "pathToPackage");
            this.Name = name;
            this.packagePath = pathToPackage;
        } // InstallerPackage constructor

        /// <summary>
        ///     Cleans up unmanaged resources held by an InstallerPackage 
        ///     instance.
        /// </summary>
        /// <returns>None.</returns>
        /// <param name="cleanUpManaged">Whether managed resources are
        ///     to be cleaned up as well.</param>
        protected virtual void CleanUp(bool cleanUpManaged)
        {
        }

        /// <summary>
        ///	 Implements IDisposable.Dispose.
        /// </summary>
        /// <returns>None.</returns>
        public void Dispose()
        {
            Dispose(true);
            // Once Dispose has run, the finalizer is no longer needed and would only call Dispose
            // again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes CleanUp run at most once, whether Dispose or the finalizer gets
        /// there first.
        /// </summary>
        protected virtual void Dispose(bool cleanUpManaged)
        {
            if (!this.disposed)
            {
                //	Begin Chainer-specific clean-up.
                this.CleanUp(cleanUpManaged);
                //	End Chainer-specific clean-up.
                this.disposed = true;
            }
        }

        ~InstallerPackage()
        {
            // Passing false tells CleanUp that the finalizer is running, so it must not touch
            // other managed objects, which may already have been finalized.
            Dispose(false);
        }
        #endregion Constructors/Destructors

        #region Properties
        /// <summary>
        /// Unique name of the package.
        /// </summary>
        public string Name { get; }

        /// <summary>
        ///	Returns an expanded version of the installer file's path.
        ///	Environment variables replaced by their values.
        /// A relative path is resolved against the all-users profile folder.
        /// </summary>
        public PathString ExpandedPackageSourcePath
        {
            get
            {
                // Nothing is cached: each read expands the token string again and builds a new
                // PathString, so changes to environment variables show up on the next read.
                PathString pkgSrcPath = new PathString(packagePath.Expand());
                if (!pkgSrcPath.IsAbsolute)
                {
                    // Only a path that is still relative after expansion is resolved; an absolute
                    // result is returned as it is.
                    pkgSrcPath = pkgSrcPath.Resolve(new FileSpy().SpecialFolderPath(FileSpy.SpecialFolder.AllUserProfile));
                }
                return pkgSrcPath;
            }
        }// ExpandedPackageSourcePath.Get

        /// <summary>	Returns a collection containing any additional (non-installer) source
        ///	file paths registered with the package.</summary>
        /// <returns>An ICollection of any additional file paths registered
        ///	with the package.</returns>
        public IEnumerable<TokenString> AdditionalFiles
        {
            get
            {
                // This is the live list, not a copy, so files added later through AddFile appear
                // in it.
                return otherFiles;
            }
        } // AdditionalFiles.Get
        #endregion Properties

        #region Internal methods
        /// <summary>The result of the last operation on the package.</summary>
        internal TaskResult Result
        {
            get
            {
                return opResult;
            }
        } // Result.Get

        internal void AddFile(TokenString filePath)
        {
            // Duplicates are not checked; files are kept in the order they were added.
            otherFiles.Add(filePath);
        }
        #endregion internal methods

        #region Public methods

        /// <summary>
        ///	Test to determine whether the package is installed. 
        /// </summary>
        /// <returns>Whether the package is installed, or null if unknown.</returns>
        public abstract bool? IsInstalled();

        /// <summary>
        /// Subclasses supply the target folder for the installed package.
        /// </summary>
        public abstract PathString InstallPath { get; }

        /// <summary>
        /// Instructs the Windows installer to install the target file
        ///	(package specified with pkgPath argument to the InstallerPackage constructor).
        /// </summary>
        internal abstract void Install();

        /// <summary>
        /// Instructs the Windows installer to remove the target file
        ///	(package specified with pkgPath argument to the InstallerPackage constructor).
        /// </summary>
        internal abstract void Remove();

        /// <summary>
        /// Repair runs through the same subclass path as Install and Remove, and its outcome is
        /// read back through Result.
        /// </summary>
        internal abstract void Repair();

        public override string ToString()
        {
            StringBuilder output = new StringBuilder();
            // The first line is ended with an explicit CRLF, so the output keeps Windows line
            // breaks whatever the platform.
            output.AppendFormat("{0}: Name = {1}, Path = {2}\r\n", GetType().FullName, Name, packagePath);

            if (otherFiles.Count > 0)
            {
                output.AppendLine("Extra files:");
                foreach (var f in otherFiles)
                    output.AppendLine(f.ToString());
            }
            output.AppendLine("Result: " + opResult);
            // Trim removes the line break that the last AppendLine leaves at the end.
            return output.ToString().Trim();
        }

        #endregion Public methods

        #region Protected/Private methods

        protected PathString MakeLogFileName(string operationName)
        {
            // The "s" pattern gives local time as year-month-dayThour:minute:second, whose colons
            // are not allowed in Windows file names; this is why the whole name goes through
            // StripBadFileNameChars. Resolution is one second, so two logs with the same operation
            // and name in the same second get the same file name.
            return new PathString(PathString.StripBadFileNameChars(string.Format("{0}-{1}-{2}.log", operationName,
                Name, DateTime.Now.ToString("s"))));
        }
        #endregion Protected/Private methods
        protected abstract void Cancel();
        internal abstract PackageUI UI { get; }
    } // InstallerPackage class
    #endregion InstallerPackage

} // Chainer namespace
