using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
	/// This class is used to provide an enumerator for all installations of MSI products that match the specified
	/// instance parameters.
	/// </summary>
	/// <remarks>
	/// The matching algorithm for installed products uses combinations of these parameters:
	/// <list type = "table">
	///		<listheader>
	///			<term>Instance parameter</term>
	///			<description>Description</description>
	///		</listheader>
	///		<item>
	///			<term>Product code</term>
	///			<description>The MSI product code of the product instance to match.</description>
	///		</item>
	///		<item>
	///			<term>User</term>
	///			<description>The <see cref="InstanceParameters.User"></see>. Specify <b>null</b> if any user
	///				context is acceptable.</description>
	///		</item>
	///		<item>
	///			<term>Installation context</term>
	///			<description>Specify any combination of
	///			<see cref="API.InstallContext"></see>.
	///			For example, there may be two instances of a particular MSI product code in the per-user managed context and the
	///			per-machine context. To match just the per-machine context, the installation context in this class
	///			must be set to InstallContext.Machine.
	///				</description>
	///		</item>
	///	</list>
	///
	/// The matching algorithm for non-installed products uses combinations of these parameters:
	/// <list type = "table">
	///		<listheader>
	///			<term>Instance parameter</term>
	///			<description>Description</description>
	///		</listheader>
	///		<item>
	///			<term>Product code</term>
	///			<description>The MSI product code of the product instance to match.</description>
	///		</item>
	///		<item>
	///			<term>User</term>
	///			<description>The <see cref="InstanceParameters.User"></see>. Specify <b>null</b> if any user
	///				context is acceptable.</description>
	///		</item>
	///</list>
	///
	/// Note that for advertised or non-installed products, without a specified user account, the
	/// enumerator will also match on products installed for the <b>InstallContext.UserUnmanaged</b>
	/// context of the user.
	/// 
	/// In most situations and if the target machine is an end-user machine (as opposed to a server)
	/// it is recommended that results should only be limited to the product code and the user account.
	/// </remarks>
    public class ProductInstanceEnumerator : IEnumerable<ProductInstance>
    {
        /// <summary>
        /// Initializes an instance of the <b>ProductInstanceEnumerator</b> class with default values.
        /// </summary>
        public ProductInstanceEnumerator() :
            this(new InstanceParameters(Guid.Empty, new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                InstallContext.All))
        {
        }

        /// <summary>
        /// The default match is every product, for Everyone, in all contexts.
        /// </summary>
        InstanceParameters matchOptions = new InstanceParameters(Guid.Empty,
            new SecurityIdentifier(WellKnownSidType.WorldSid, null),
            InstallContext.All);

        /// <summary>
        /// Initializes an instance of the <b>ProductInstanceEnumerator</b> class with the parameters
        /// that are to be used for matching.
        /// </summary>
        /// <param name="installation">An instance of the<see cref="InstanceParameters"/> structure with the initial matching parameters.</param>
        /// <exception cref="ArgumentException" />
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Exception is correct in this context.")]
        public ProductInstanceEnumerator(InstanceParameters installation)
        {
            // Per-user match must specify a user
            if (installation.User == null &&
                (installation.Context & (InstallContext.UserManaged | InstallContext.UserUnmanaged)) != 0)
                throw new ArgumentException("For per-user installations, a user must be specified.");

            // The value goes through the property setters, so the LocalSystem check and the
            // context checks apply here too.
            Match = installation;
        }

        /// <summary>
        /// Gets and sets the product instance matching options to be used subsequently.
        /// </summary>
        /// <value>An instance of the <see cref="InstanceParameters"/> structure with the matching criteria for the product instance enumerator.</value>
        public InstanceParameters Match
        {
            get => matchOptions;
            set
            {
                // Fields are set one by one, so if a later setter throws, the earlier fields have
                // already changed.
                MatchProductCode = value.Product;
                MatchUser = value.User;
                MatchContext = value.Context;
            }
        }

        /// <summary>
        /// Gets or sets the product code used for matching.
        /// </summary>
        /// <value>The product code of the <see cref="ProductInstance"/> for matching.</value>
        public Guid MatchProductCode
        {
            get => matchOptions.Product;
            set => matchOptions.Product = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="InstanceParameters.User"/>.
        /// </summary>
        /// <value>The user account for matching products in the per-user context or <b>null</b> for any context.</value>
        /// <remarks>
        /// If the context for matching is not per-user, this value is ignored.
        /// </remarks>
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Exception is correct in this context.")]
        public SecurityIdentifier MatchUser
        {
            get => matchOptions.User;
            set
            {
                // Only LocalSystem is rejected here; null and Everyone are accepted.
                if (Equals(value, new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null)))
                    throw new ArgumentException(
                        "Products cannot be installed for the LocalSystem user. Specify a null user if you want per-machine products.", nameof(value));

                matchOptions.User = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="API.InstallContext"/>.
        /// </summary>
        /// <value>The installation context to use when matching a <see cref="ProductInstance"/>.</value>
        /// <remarks>
        /// Specify any combination of installation contexts by performing a logical OR of the values.<br/>
        /// For example, to find a particular MSI product installed per-machine or advertised
        /// but not for the user, the user account parameter must be set to <b>null</b> and the
        /// installation context parameter must be set to:
        /// <code>
        /// enumerator.MatchContext = InstallContext.Machine | InstallContext.UserUnmanaged;
        /// </code>
        /// </remarks>
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Exception is correct in this context.")]
        public InstallContext MatchContext
        {
            get => matchOptions.Context;
            set
            {
                // A value with none of the valid context bits is rejected, which also covers None.
                if ((value & InstallContext.All) == 0)
                    throw new ArgumentException("Installation context cannot be 'None'.", nameof(value));

                // Bits outside All are rejected, so only combinations of the three valid contexts
                // pass.
                if ((value & ~InstallContext.All) != 0)
                    throw new ArgumentException(
                        "Only contexts allowed are any combination of per-user managed, per-user unmanaged and per-machine.", nameof(value));

                matchOptions.Context = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="ProductInstanceEnumerator"/>.
        /// </returns>
        public override string ToString()
        {
            return $"{GetType().FullName}: match options = {matchOptions}";
        }

        #region IEnumerable<ProductInstance> Members

        /// <summary>
        /// Returns an object that can be used to enumerate all installations.
        /// </summary>
        /// <returns>
        /// Collection enumerator.
        /// </returns>
        /// <exception cref="InvalidOperationException" />
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exceptions thrown are appropriate.")]
        public IEnumerator<ProductInstance> GetEnumerator()
        {
            // Per-user match must specify a user
            if (matchOptions.User == null &&
                (matchOptions.Context & (InstallContext.UserManaged | InstallContext.UserUnmanaged)) != 0)
                throw new InvalidOperationException("For per-user installations, a user must be specified.");

            // The match options are copied so the stored options stay unchanged, and a
            // machine-only search has no user attached to it.
            var optionCopy = matchOptions;
            if (optionCopy.Context == InstallContext.Machine)
                optionCopy.User = null;

            int result;
            var index = 0U;
            do
            {
                InstanceParameters ip;
                // The index goes up by one each call. An API error throws from inside the iterator
                // after the earlier items have been yielded.
                result = API.EnumProductsEx(index++, optionCopy, out ip);

                switch (result)
                {
                    case (int)WIN32Error.SUCCESS:
                        yield return new ProductInstance(ip);
                        break;
                    case (int)WIN32Error.NO_MORE_ITEMS:
                        yield break;
                    default:
                        Utility.TranslateError(result);
                        break;
                }
            } while (true);
        }

        /// <summary>
        /// Returns an object that can be used to enumerate all installations.
        /// </summary>
        /// <returns>
        /// Collection enumerator.
        /// </returns>
        /// <exception cref="InvalidOperationException" />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ProductInstance>)this).GetEnumerator();
        }
        #endregion
    }
}
