using System;
using System.Collections.Generic;
using Drarovex.Msi;

namespace Drarovex.Chainer.Customisation {
  /// <summary>
  /// Reports installed Windows Installer products, through the product classes of Drarovex.Msi.
  /// </summary>
  public class ProductSpy {
    /// <summary>
    /// The installed products that share an upgrade code.
    /// </summary>
    public IEnumerable<ProductInstance> Family(Guid upgradeCode) {
      return new ProductFamily(upgradeCode).FamilyMembers();
    }

    /// <summary>
    /// The product with this product code; its IsInstalled tells whether it is on the machine.
    /// </summary>
    public ProductInstance Product(Guid productCode) {
      return new ProductInstance(productCode);
    }
  }
}
