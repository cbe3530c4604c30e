using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using System.Text;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
	/// This class is used to provide information on individual installations of MSI products.
	/// </summary>
	/// <remarks>
	/// An MSI product installation can be machine level, per user or advertised. All installations
	/// can be identified by an MSI product code, which is a GUID. If the installation is per user,
	/// then the identity of the specific user must also be specified. <br/>
	/// If the installation is advertised only, then most of the properties will be empty.
	/// </remarks>
    public class ProductInstance
    {
        InstanceParameters installParameters;

        /// <summary>
        /// Name of the MSI product installation.
        /// </summary>
        /// <value>MSI product installation name.</value>
        /// <remarks>
        /// Since MSI 2.0, this is normally the ProductName field in the Property table of the installation database corresponding to the product code.
        /// If this property is an empty string, there is no name for the MSI product.
        /// </remarks>
        public string ProductName { get; private set; } = "";

        /// <summary>
        /// Initialise an instance of this class with information for a specific product installation.
        /// </summary>
        /// <param name="installation">Product installation information.</param>
        /// <exception cref="ArgumentException" />
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Exception is correct in this context.")]
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exceptions are appropriate.")]
        public ProductInstance(InstanceParameters installation)
        {
            // Check the inputs
            if (installation.Product == Guid.Empty)
                throw new ArgumentException("A product code must be specified.", "installation.Product");

            // The user must be null exactly when the context is Machine, so a per-user context
            // without a user, or a machine context with one, is rejected.
            if (installation.User == null != (installation.Context == InstallContext.Machine))
                throw new ArgumentException("User must be set if context is per-user otherwise user must be null.");

            // Combined flag values such as All are rejected, because one instance describes one
            // installation.
            if (installation.Context != InstallContext.Machine && installation.Context != InstallContext.UserManaged &&
                installation.Context != InstallContext.UserUnmanaged)
                throw new ArgumentException(
                    "Only one of per-user managed, per-user unmanaged or per-machine contexts can be specified.", "installation.Context");

            // Everyone is only meaningful for matching in enumeration, never as the owner of a
            // single installation.
            if (installation.User != null && installation.User.IsWellKnown(WellKnownSidType.WorldSid))
                throw new ArgumentException(
                    "Products cannot be installed for the Everyone user. Specify a null user if you want per-machine products.",
                    "installation.User");

            if (installation.User != null && installation.User.IsWellKnown(WellKnownSidType.LocalSystemSid))
                throw new ArgumentException(
                    "Products cannot be installed for the LocalSystem user. Specify a null user if you want per-machine products.",
                    "installation.User");

            Initialise(installation);
        }

        /// <summary>
        /// Initialise an instance of this class with information for a specific MSI product.
        /// </summary>
        /// <param name="productCode">MSI product code.</param>
        /// <exception cref="ArgumentException" />
        /// <exception cref="MSIException" />
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Exception type here is appropriate.")]
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception type here is appropriate.")]
        public ProductInstance(Guid productCode)
        {
            // Ensure all per-user installations are recognised
            if (productCode == Guid.Empty)
                throw new ArgumentException("A product code must be specified.", nameof(productCode));

            // Only the current user's per-user installation can be found this way; other users'
            // per-user installs are not reached through this constructor.
            var data = ""; // String to recieve the data

            // AssignmentType decides whether the instance is treated as per-machine or per-user.
            var result = API.GetProductInfo(productCode, "AssignmentType", out data);

            // What did the call say about the product?
            switch (result)
            {
                case (int)WIN32Error.SUCCESS: // The product is installed
                    // AssignmentType: 1 means per-machine
                    if (data == "1")
                    {
                        // Per-machine installations have no owning user, which keeps the rule
                        // checked in the other constructor.
                        Initialise(new InstanceParameters(productCode, null, InstallContext.Machine));
                    }
                    else // Must be per-user
                    {
                        var isElevated = false;
                        // An elevated per-user product is treated as managed, and any other as
                        // unmanaged.
                        result = API.IsProductElevated(productCode, out isElevated);
                        if (result != (int)WIN32Error.SUCCESS)
                            throw new MSIException(result);

                        Initialise(new InstanceParameters(productCode,
                            WindowsIdentity.GetCurrent().User,
                            isElevated ? InstallContext.UserManaged : InstallContext.UserUnmanaged));
                    }
                    break;
                // An unknown product leaves the instance uninitialised: ProductCode stays
                // Guid.Empty and IsInstalled stays false.
                case (int)WIN32Error.UNKNOWN_PRODUCT: // Product not installed ar all
                    break;
                default:
                    Utility.TranslateError(result);
                    break;
            }
        }

        /// <summary>
        /// Gets the GUID MSI product code.
        /// </summary>
        /// <value>MSI product code</value>
        public Guid ProductCode
        {
            get
            {
                // Return the product code
                return installParameters.Product;
            }
        }

        /// <summary>
        /// Indicates whether this product instance is installed or not.
        /// </summary>
        /// <value><b>true</b> if the product instance is installed; <b>false</b> if the instance is advertised and/or absent from the target system.</value>
        public bool IsInstalled { get; private set; }

        /// <summary>
        /// Context under which the product was installed.
        /// </summary>
        /// <value>Product installation context in which the product was installed.</value>
        public InstallContext Context => installParameters.Context;

        /// <summary>
        /// Indicates if a product instance is advertised.
        /// </summary>
        /// <value><b>true</b> if the product instance is installed; <b>false</b> if the instance is not advertised and/or absent from the target system.</value>
        public bool IsAdvertised { get; private set; }

        /// <summary>
        /// Gets the user under whose account the product was installed.
        /// </summary>
        /// <value>Account name of the user under whose context the product was installed.</value>
        public SecurityIdentifier InstalledFor => installParameters.User;

        /// <summary>
        /// Gets the filename of the package used to install the product.
        /// </summary>
        /// <value>Filename of the installation package that was used to install the product or <b>null</b>.</value>
        public PathString SourcePackage { get; private set; }

        /// <summary>
        /// Gets the product version number.
        /// </summary>
        /// <value>Product version number or 0 if the version number is not available.</value>
        public uint VersionNumber { get; private set; }

        /// <summary>
        /// Gets the product version string
        /// </summary>
        /// <value>Product version string or <b>null</b> if the product has not been installed.</value>
        public string VersionString { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the string version has been parsed from the related property value of the installed product.
        /// </summary>
        public bool VersionValid { get; private set; }

        /// <summary>
        /// Gets the actual version of the associated product.
        /// </summary>
        /// <value>Version of the product or 0.0.0.0 if the product has not been installed.</value>
        public Version ActualVersion { get; set; }

        /// <summary>
        /// Gets the original source location of this product installation.
        /// </summary>
        /// <value>String containing the source location or an empty string if the information is not available.</value>
        /// <remarks>
        /// The folder in this property does not include the name of the MSI package.
        /// </remarks>
        public string SourceLocation { get; private set; }

        /// <summary>
        /// Gets the local cache path to the installation package.
        /// </summary>
        /// <value>Path to the cached installation package.</value>
        public PathString CachedPackagePath { get; private set; }

        /// <summary>
        /// Gets the directory where the product is installed.
        /// </summary>
        /// <value>Path to the installed location of the product.</value>
        public PathString Location { get; private set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the object.
        /// </summary>
        public override string ToString()
        {
            // 450 is only a starting capacity; the builder grows if the output is longer.
            var strBuilder = new StringBuilder(450); // Approximate value

            strBuilder.AppendLine(GetType().FullName);

            strBuilder.AppendFormat("Product code: {0}\n", installParameters.Product);
            if (IsInstalled)
            {
                strBuilder.AppendFormat("Name: {0}\n", ProductName ?? "");

                strBuilder.AppendFormat("Version: {0}\n", VersionString ?? VersionNumber.ToString("X"));

                strBuilder.AppendLine(installParameters.Context == InstallContext.Machine
                    ? "Installed per machine."
                    : "Installed per user.");

                // If the SID has no account mapping, the SID string is shown instead.
                strBuilder.AppendFormat("Installed for: {0}\n",
                    installParameters.Context == InstallContext.Machine
                        ? "All users"
                        : AccountName(installParameters.User));

                if (IsAdvertised)
                    strBuilder.AppendLine("Advertised.");
                else
                {
                    strBuilder.AppendLine("Not advertised.");
                    strBuilder.AppendFormat("Installed to: {0}\n", Location);
                    strBuilder.AppendFormat("Cache location: {0}\n", CachedPackagePath);
                }

                // When the package name is known and the product is not advertised, the source
                // folder and package name are joined into one path.
                if (SourcePackage == null)
                    strBuilder.AppendFormat("Source package: {0}\n", IsAdvertised ? "" : SourceLocation);
                else
                    strBuilder.AppendFormat("Source package: {0}\n",
                        IsAdvertised ? SourcePackage.ToString() : System.IO.Path.Combine(SourceLocation, SourcePackage.ToString()));
            }
            return strBuilder.ToString().Trim();
        }

        private static string AccountName(SecurityIdentifier sid)
        {
            try
            {
                return ((NTAccount) sid.Translate(typeof (NTAccount))).ToString();
            }
            catch (IdentityNotMappedException)
            {
                return sid.Value;
            }
        }

        /// <summary>
        /// Initialise the product instance with the given parameters.
        /// </summary>
        /// <param name="installation">MSI product information</param>
        void Initialise(InstanceParameters installation)
        {
            // The product code is set first, so ProductCode is valid even if the product turns out
            // to be unknown.
            installParameters.Product = installation.Product;

            var data = ""; // String to recieve the data

            // The State lookup decides everything else. On success the instance counts as
            // installed; an unknown product leaves it uninstalled without an error.
            var result = API.GetProductInfoEx(installation, "State", out data);

            switch (result)
            {
                case (int)WIN32Error.SUCCESS:
                    IsInstalled = true;

                    // What is the installation state of the product?
                    switch (data)
                    {
                        // State "5" leaves IsAdvertised false. Any value other than "1" does the
                        // same, since the field keeps its default.
                        case "5":
                            // Product is installed
                            IsAdvertised = false;
                            break;

                        case "1":
                            IsAdvertised = true;
                            break;
                    }

                    // User and context are copied only on success, so an unknown product keeps the
                    // default context.
                    installParameters.User = installation.User;
                    installParameters.Context = installation.Context;

                    // This block runs for every context except another user's unmanaged install.
                    // For that case the name, package and version are left at their defaults.
                    if (installation.Context != InstallContext.UserUnmanaged ||
                        Equals(installation.User, WindowsIdentity.GetCurrent().User))
                    {
                        // This result is only checked for errors. The value is overwritten by the
                        // next lookup.
                        Utility.TranslateError(API.GetProductInfoEx(installation,
                            "AssignmentType", out data));

                        Utility.TranslateError(API.GetProductInfoEx(installation,
                            "ProductName", out data));
                        ProductName = data ?? "";

                        // The MSI package used to install this product
                        try
                        {
                            Utility.TranslateError(API.GetProductInfoEx(installation,
                                "PackageName", out data));
                        }
                        catch (Win32Exception exception)
                        {
                            // An unknown-product error here writes a placeholder. If it is a valid
                            // path, it goes on into SourcePackage. Other errors propagate.
                            if (exception.NativeErrorCode == (int) WIN32Error.UNKNOWN_PRODUCT)
                                data = "Product not installed";
                            else
                                throw;
                        }
                        if (PathString.IsValid(data))
                            SourcePackage = new PathString(data);

                        Utility.TranslateError(API.GetProductInfoEx(installation,
                            "Version", out data));

                        try
                        {
                            // The raw version comes back as a decimal string. Text that does not
                            // parse, or a value over uint.MaxValue, gives 0.
                            VersionNumber = uint.Parse(data);
                        }
                        catch (FormatException) // Version is definitely wrong
                        {
                            VersionNumber = 0;
                        }
                        catch (OverflowException) // Version is invalid, no way to check though
                        {
                            VersionNumber = 0;
                        }
                    }

                    // Advertised products have no install location, version string, source or
                    // cache, so those properties keep their defaults.
                    if (IsAdvertised)
                        break;

                    Utility.TranslateError(API.GetProductInfoEx(installation,
                        "InstallLocation", out data));

                    // Installed directory for installed products
                    if (!string.IsNullOrEmpty(data) && PathString.IsValid(data))
                        Location = new PathString(data);

                    Utility.TranslateError(API.GetProductInfoEx(installation,
                        "VersionString", out data));

                    VersionString = data;

                    // Attempt to parse the version string, but at all costs continue with the rest of the information
                    System.Version actualVersion = null;
                    VersionValid = Version.TryParse(VersionString, out actualVersion);
                    ActualVersion = VersionValid ? actualVersion : new Version(0, 0, 0, 0);

                    Utility.TranslateError(API.GetProductInfoEx(installation,
                        "InstallSource", out data));

                    SourceLocation = data;

                    // Local package cache
                    Utility.TranslateError(API.GetProductInfoEx(installation,
                        "LocalPackage", out data));

                    // An invalid cache path leaves CachedPackagePath null without raising an
                    // error.
                    if (!PathString.IsValid(data))
                        break;

                    CachedPackagePath = new PathString(data);

                    break;
                case (int) WIN32Error.UNKNOWN_PRODUCT:
                    break;

                default:
                    Utility.TranslateError(result);
                    break;
            }
        }
    }
}
