using System;
using System.Security.Principal;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
	/// Struct to encapsulate MSI product matching.
	/// </summary>
	/// <remarks>
	/// An instance of this struct contains the information that identifies a particular
	/// installation of an MSI product.<br/>
	/// The installation context that can be used with this struct is restricted to these values only:
	/// - <b>InstallContext.Machine</b>
	/// - <b>InstallContext.UserManaged</b>
	/// - <b>InstallContext.UserUnmanaged</b>
	/// </remarks>
    public struct InstanceParameters
    {
        /// <summary>
        /// MSI product code for the installation.
        /// </summary>
        public Guid Product;

        /// <summary>
        /// The user account that owns the installation. The value must only be <b>null</b>
        /// if the installation context is specified as other than <b>UserManaged</b>
        /// or <b>UserUnmanaged</b>.
        /// </summary>
        public SecurityIdentifier User;

        /// <summary>
        /// Installation context; see <see cref="API.InstallContext"/>
        /// </summary>
        public InstallContext Context;

        /// <summary>
        /// Initialize this struct.
        /// </summary>
        /// <param name="productCode">MSI product code.</param>
        /// <param name="userIdentity">User account owning the installation.</param>
        /// <param name="installationContext">Installation context.</param>
        public InstanceParameters(Guid productCode, SecurityIdentifier userIdentity, InstallContext installationContext)
        {
            // No checks are made here. ProductInstance(InstanceParameters) checks the user against
            // the context, and ProductInstanceEnumerator checks matching.
            Product = productCode;
            User = userIdentity;
            Context = installationContext;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="InstanceParameters"/>.
        /// </returns>
        public override string ToString()
        {
            // A null user prints as empty, as it does for per-machine instances.
            var user = User?.Value; // User.Value returns user SID in string format

            // Some SIDs cannot map to an account. In that case the raw SID string stays as the
            // output, so ToString does not throw for those SIDs.
            if (User != null && User.IsValidTargetType(typeof(NTAccount))) // Translate SID to account name with domain, if necessary
                try { user = ((NTAccount) User.Translate(typeof(NTAccount))).ToString(); }
                catch (IdentityNotMappedException) { }

            return $"{GetType().FullName}: product = {Product}, user = {user}, context = {Context}";
        }
    }
}
