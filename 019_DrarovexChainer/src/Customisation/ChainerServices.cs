/*
 * Holds process-wide services as static properties. These are a replaceable SymbolTable data
 * store, telemetry, the UI level and a name-keyed package dictionary. It also holds one
 * ProductSpy, RegistrySpy, FileSpy and SystemSpy, which the static constructor creates and which
 * cannot be replaced from outside the class.
 */
using System;
using System.Collections.Generic;

using Drarovex.Common;

namespace Drarovex.Chainer.Customisation {
  public static class ChainerServices {
    private static SymbolTable symbolTable;
    public static UserInterfaceLevel UILevel { get; set; }
    public static Drarovex.Chainer.Customisation.SymbolTable DataStore {
      get {
        return symbolTable;
      }
      // The setter rejects null, but the backing field starts out null, so DataStore reads as null
      // until something assigns it.
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        symbolTable = value;
      }
    }
    public static XMLDocumentSpy CreateXMLInfo(PathString path) {
      return new XMLDocumentSpy(path);
    }

    public static TelemetryManager Telemetry { get; set; }
    public static IDictionary<string, InstallerPackageInterface> Packages { get; set; }

    public static ProductSpy ProductInfo { get; private set; }
    public static RegistrySpy RegistryInfo { get; private set; }
    public static FileSpy FileInfo { get; private set; }
    public static SystemSpy SystemInfo { get; private set; }

    static ChainerServices() {
      ProductInfo = new ProductSpy();
      RegistryInfo = new RegistrySpy();
      FileInfo = new FileSpy();
      SystemInfo = new SystemSpy();
      Packages = new Dictionary<string, InstallerPackageInterface>();
    }
  }
}
