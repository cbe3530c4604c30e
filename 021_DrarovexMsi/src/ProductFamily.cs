using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Drarovex.Common;
using static Drarovex.Msi.API;

namespace Drarovex.Msi
{
    /// <summary>
	/// This class is used to construct a collection of <see cref="ProductInstance"/> objects.
	/// </summary>
	/// <remarks>
	/// All the MSI product instances from the collection will have the same upgrade code
	/// that is specified in the consructor.<br/>
	/// Normally, the calling module will obtain an upgrade code from <see cref="ProductInstance.UpgradeCode"/> property
	/// and use that value as an input to this class.
	/// </remarks>
    public class ProductFamily
    {
    	readonly Guid _familyCode;

        #region Constructor

        /// <summary>
        /// Initialise the class
        /// </summary>
        /// <param name="upgradeCode">Upgrade code value</param>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exception type here is appropriate.")]
        public ProductFamily(Guid upgradeCode)
        {
            // The empty GUID is rejected, so enumeration never asks the API for a family with no
            // upgrade code.
            if (upgradeCode == Guid.Empty)
                throw new ArgumentException("An upgrade code must be specified.", nameof(upgradeCode));

            _familyCode = upgradeCode;
        }

        #endregion

        /// <summary>
        /// Provides a collection of all installed instances of MSI product where one
        /// or more of the instances includes the upgrade code as part of the package.
        /// </summary>
        /// <returns>Enumerator for the collection of MSI product instances.</returns>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
			Justification = "Exceptions thrown are appropriate.")]
        public IEnumerable<ProductInstance> FamilyMembers()
        {
            // The API enumerates by index, starting at 0 and going up by one each call.
            var productIndex = 0U; // Initial query index
            Guid returnedProduct;
            int result;

            do
            {
                // Record index values used when enumerating family
                result = API.EnumRelatedProducts(productIndex++, _familyCode, out returnedProduct);

                // Each member is built from its product code alone, so ProductInstance works out
                // that member's context by itself.
                if (result == 0) // More records, return the information
                    yield return new ProductInstance(returnedProduct);
                else if (result != (int) WIN32Error.NO_MORE_ITEMS) // Some other error, translate it
                    Utility.TranslateError(result);
            } while (result == 0); // ERROR_SUCCESS
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="ProductFamily"/>.
        /// </returns>
        public override string ToString()
        {
            return $"{GetType().FullName}: upgrade code = {_familyCode}";
        }
    }
}
