/*
 * Answers read-only questions about the Windows registry: whether a key or value exists, how many
 * subkeys or values a key has, and what a value holds. Paths may start with a full hive name or a
 * short form such as HKLM. Every public query first checks the path with IsValidPath. It then
 * opens the key through Microsoft.Win32.RegistryKey for View.Normal, or through the nested
 * AlternateRegistryKey for View.Alternate, which calls advapi32 directly to reach the registry
 * view of the other bitness. Keys are opened inside using blocks within each call, and the hive
 * lookup tables and root-matching pattern are built once in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace Drarovex.Chainer.Customisation {
  public class RegistrySpy {
    /// <summary>
    /// Normal reads the registry view that matches the current process's bitness through
    /// RegistryKey; Alternate reads the other view through AlternateRegistryKey.
    /// </summary>
    public enum View {
      Normal,
      Alternate
    }

    /// <summary>
    /// A minimal read-only registry key wrapper over advapi32, needed because it must pass the
    /// WOW64 view flags to RegOpenKeyEx itself; it owns its native handle through RegistryHandle
    /// and must be disposed.
    /// </summary>
    private class AlternateRegistryKey : IDisposable {
      private enum RegWow64Options : uint {
        None = 0x0000,
        Access64BitRegistry = 0x0100,
        Access32BitRegistry = 0x0200
      }

      [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
      private static extern int RegOpenKeyEx(uint key, string subkey, uint options, uint SAM, out IntPtr result);
      [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
      private static extern int RegQueryValueEx(IntPtr key, string valueName, IntPtr reserved, ref RegistryValueKind type, IntPtr zero, ref int dataBytes);
      [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
      private static extern int RegQueryValueEx(IntPtr key, string valueName, IntPtr reserved, ref RegistryValueKind type, ref int data, ref int dataBytes);
      [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
      private static extern int RegQueryValueEx(IntPtr key, string valueName, IntPtr reserved, ref RegistryValueKind type, byte[] data, ref int dataBytes);
      [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
      private static extern int RegEnumKey(IntPtr key, int index, StringBuilder nameBuffer, int bufferLength);
      [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
      private static extern int RegEnumValue(IntPtr key, int index, StringBuilder nameBuffer, ref int nameLength, IntPtr reserved, ref RegistryValueKind type, IntPtr data, IntPtr dataLength);

      /// <summary>
      /// The registry functions return these Win32 codes directly rather than setting a last error,
      /// so each call's return value is compared against them.
      /// </summary>
      private const int SUCCESS = 0;
      private const int ERROR_FILE_NOT_FOUND = 2;
      private const int ERROR_MORE_DATA = 234;
      private const int ERROR_NO_MORE_ITEMS = 259;
      private const int ERROR_KEY_DELETED = 1018;

      /// <summary>
      /// Buffer size in characters for enumerated subkey and value names; 256 holds a 255-character
      /// name plus its terminator.
      /// </summary>
      private const int MaxNameLength = 256;
      private const string REPORT_NO_KEY = "Zero is not a valid HKEY.";
      private const string REPORT_CANT_OPEN_KEY = "Unable to open registry key {0}.";
      private const string REPORT_CANT_ENUM_SUBKEYS = "Unable to enumerate subkeys of registry key {0}.";
      private const string REPORT_CANT_ENUM_VALUES = "Unable to enumerate values of registry key {0}.";
      private const string REPORT_KEY_DELETED = "Tried to use a registry key or value, {0}, that has been marked for deletion.";
      private const string REPORT_DISPOSED = "The registry key, {0}, is closed.";

      private readonly RegistryHandle handle;
      private readonly string registryKeyName;
      /// <summary>
      /// Maps each managed RegistryHive to the predefined HKEY handle value that RegOpenKeyEx takes
      /// as its base key.
      /// </summary>
      private static readonly IDictionary<RegistryHive, uint> hiveHKeyMap;


      static AlternateRegistryKey() {
        hiveHKeyMap = new Dictionary<RegistryHive, uint>();
        hiveHKeyMap.Add(RegistryHive.ClassesRoot, 0x80000000u);
        hiveHKeyMap.Add(RegistryHive.CurrentConfig, 0x80000005u);
        hiveHKeyMap.Add(RegistryHive.CurrentUser, 0x80000001u);
        hiveHKeyMap.Add(RegistryHive.LocalMachine, 0x80000002u);
        hiveHKeyMap.Add(RegistryHive.PerformanceData, 0x80000004u);
        hiveHKeyMap.Add(RegistryHive.Users, 0x80000003u);
      }

      internal AlternateRegistryKey(RegistryHive root, string keyName) : this(root, keyName, false) {
      }

      internal AlternateRegistryKey(RegistryHive root, string keyName, bool writable) : this(hiveHKeyMap[root], keyName, writable) {
      }

      /// <summary>
      /// Both public constructors end here; keyName must not be null and baseKey must be nonzero,
      /// while an empty keyName opens the hive root itself.
      /// </summary>
      private AlternateRegistryKey(uint baseKey, string keyName, bool writable) {
        if (keyName == null) {
          throw new ArgumentNullException("keyName");
        }
        if (baseKey == 0) {
          throw new ArgumentException(REPORT_NO_KEY, "baseKey");
        }

        // Builds the access mask from read rights, adding write rights only when writable is true.
        uint SAM = 0x1; //KEY_QUERY_VALUE
        SAM |= 0x8; //KEY_ENUM_SUB_KEYS
        SAM |= 0x10; //KEY_NOTIFY
        SAM |= 0x20000; //READ_CONTROL
        if (writable) {
          SAM |= 0x2; //KEY_SET_VALUE
          SAM |= 0x4; //KEY_CREATE_SUB_KEY
          SAM |= 0x20000; //READ_CONTROL
        }
        // Picks the view opposite to the process: a 32-bit process (IntPtr.Size 4, so 4 * 8 == 32)
        // asks for the 64-bit view, and a 64-bit process asks for the 32-bit view.
        if (IntPtr.Size * 8 == 32) {
          SAM |= (uint) RegWow64Options.Access64BitRegistry;
        }
        else {
          SAM |= (uint) RegWow64Options.Access32BitRegistry;
        }

        IntPtr keyHandle;
        // A nonzero result is thrown as a Win32Exception carrying that code;
        // GetAlternateRegistryKey relies on the code to tell a missing key (2 or 1018) from other
        // failures.
        var success = RegOpenKeyEx(baseKey, keyName, 0, SAM, out keyHandle);
        if (success != 0) {
          throw new Win32Exception(success, string.Format(REPORT_CANT_OPEN_KEY, baseKey.ToString() + "\\" + keyName));
        }
        // ownsHandle is true, so disposing this wrapper closes the native key through
        // RegistryHandle.ReleaseHandle.
        handle = new RegistryHandle(keyHandle, true);

        // Name used in error messages: baseKey 0x80000002 with keyName "SOFTWARE" gives
        // "0x80000002\\SOFTWARE", with two backslash characters between the parts.
        registryKeyName = String.Format("0x{0:X}\\\\{1}", baseKey, keyName);
      }


      /// <summary>
      /// Appends the raw handle value in hex after the readable key name, for diagnostics.
      /// </summary>
      public override string ToString() {
        return string.Format("{0} [0x{1:X}]", registryKeyName, this.handle.DangerousGetHandle().ToInt32());
      }


      internal object GetValue(string valueName) {
        return GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
      }
      /// <summary>
      /// Works in two steps: a sizing query learns the value's type and byte length, then a second
      /// query with a buffer of that size reads the data, which is converted according to its type.
      /// </summary>
      internal object GetValue(string valueName, object defaultValue, RegistryValueOptions options) {
        if (valueName == null) {
          throw new ArgumentNullException("valueName");
        }
        if (handle.IsClosed) {
          throw new ObjectDisposedException(REPORT_DISPOSED);
        }

        // Get the type and size of the value.
        var valueType = RegistryValueKind.Unknown;
        var qwValue = 0;
        // With a null data pointer the call fills in only valueType and qwValue (the size in
        // bytes), so SUCCESS and ERROR_MORE_DATA are both acceptable outcomes.
        var regResult = RegQueryValueEx(handle.DangerousGetHandle(), valueName, IntPtr.Zero, ref valueType, IntPtr.Zero, ref qwValue);
        // A missing value, or a key marked for deletion, is not an error here; the caller gets
        // defaultValue, which is null from the one-argument overload.
        if (regResult == ERROR_FILE_NOT_FOUND || regResult == ERROR_KEY_DELETED) {
          return defaultValue;
        }
        if (regResult != ERROR_MORE_DATA && regResult != SUCCESS) {
          throw new Win32Exception(regResult);
        }
        // Declare the receptacle for the data we want.
        object retval = null;

        // Each case reads the data with a second query and leaves its result code in regResult,
        // which is checked once after the switch.
        switch (valueType) {
          case RegistryValueKind.String: {
            byte[] resultBuffer;
            regResult = GetBinaryValue(valueName, valueType, out resultBuffer, qwValue);
            retval = DecodeString(resultBuffer);
          }
            break;
          case RegistryValueKind.ExpandString: {
            byte[] resultBuffer;
            regResult = GetBinaryValue(valueName, valueType, out resultBuffer, qwValue);
            retval = DecodeString(resultBuffer);
            // The one-argument overload passes DoNotExpandEnvironmentNames, so through RegistrySpy
            // an expandable string is returned with its %NAME% references left as stored.
            if ((options & RegistryValueOptions.DoNotExpandEnvironmentNames) == 0) {
              retval = Environment.ExpandEnvironmentVariables((string) retval);
            }
          }
            break;
          case RegistryValueKind.DWord: {
            var wordBuffer = 0;
            // A DWORD is read straight into a 4-byte int, so the value comes back boxed as an int,
            // and values above int.MaxValue come out negative.
            regResult = RegQueryValueEx(handle.DangerousGetHandle(), valueName, IntPtr.Zero, ref valueType, ref wordBuffer, ref qwValue);
            retval = wordBuffer;
          }
            break;
          case RegistryValueKind.QWord: {
            byte[] resultBuffer;
            regResult = GetBinaryValue(valueName, valueType, out resultBuffer, qwValue);
            if (regResult == SUCCESS) {
              // Converts the 8 returned bytes using the machine's byte order.
              retval = BitConverter.ToInt64(resultBuffer, 0);
            }
          }
            break;
          case RegistryValueKind.None:
          case RegistryValueKind.Binary: {
            byte[] resultBuffer;
            regResult = GetBinaryValue(valueName, valueType, out resultBuffer, qwValue);
            retval = resultBuffer;
          }
            break;
          case RegistryValueKind.MultiString: {
            retval = null;
            byte[] resultBuffer;
            regResult = GetBinaryValue(valueName, valueType, out resultBuffer, qwValue);
            if (regResult == SUCCESS) {
              // Trailing nulls are trimmed first, so stored data "a\0b\0\0" decodes to "a\0b" and
              // splits into {"a", "b"}.
              var intermediate = DecodeString(resultBuffer).Split('\0');
              retval = intermediate;
            }
          }
            break;
          // Other types are not handled and throw.
          default:
            // Types such as link or resource-list values are not converted, and reading them
            // throws.
            throw new SystemException();
        }

        // Any failure from the second, data-reading query surfaces here, after the switch.
        if (regResult != SUCCESS) {
          throw new Win32Exception(regResult);
        }
        return retval;
      }


      /// <summary>
      /// The count is found by enumerating subkeys by index until the API reports
      /// ERROR_NO_MORE_ITEMS, so for three subkeys indices 0, 1 and 2 succeed and 3 is returned.
      /// </summary>
      internal int SubKeyCount {
        get {
          if (handle.IsClosed) {
            throw new ObjectDisposedException(REPORT_DISPOSED);
          }

          var index = 0;
          var keyName = new StringBuilder(MaxNameLength);
          while (true) {
            // Only the success or failure of each call matters here, and the name written into the
            // buffer is discarded.
            var result = RegEnumKey(handle.DangerousGetHandle(), index, keyName, keyName.Capacity);
            if (result == ERROR_KEY_DELETED) {
              throw new IOException(string.Format(REPORT_KEY_DELETED, registryKeyName));
            }
            else if (result != SUCCESS) {
              if (result != ERROR_NO_MORE_ITEMS) {
                throw new Win32Exception(result, string.Format(REPORT_CANT_ENUM_SUBKEYS, registryKeyName));
              }
              break;
            }
            index++;
          }

          return index;
        }
      }
      /// <summary>
      /// Counts values the same way as SubKeyCount, enumerating by index until ERROR_NO_MORE_ITEMS.
      /// </summary>
      internal int ValueCount {
        get {
          if (handle.IsClosed) {
            throw new ObjectDisposedException(REPORT_DISPOSED);
          }

          var valueName = new StringBuilder(MaxNameLength);
          var index = 0;
          while (true) {
            int result;
            var nameLength = valueName.Capacity;
            var type = RegistryValueKind.Unknown;
            // Null data pointers ask only for names; ERROR_MORE_DATA, for a name longer than the
            // buffer, still counts as an existing value.
            result = RegEnumValue(handle.DangerousGetHandle(), index, valueName, ref nameLength, IntPtr.Zero, ref type, IntPtr.Zero, IntPtr.Zero);
            if (result == ERROR_KEY_DELETED) {
              throw new IOException(string.Format(REPORT_KEY_DELETED, registryKeyName));
            }
            else if (result != SUCCESS && result != ERROR_MORE_DATA) {
              if (result != ERROR_NO_MORE_ITEMS) {
                throw new Win32Exception(result, string.Format(REPORT_CANT_ENUM_VALUES, registryKeyName));
              }
              break;
            }
            index++;
          }

          return index;
        }
      }


      /// <summary>
      /// size comes from the earlier sizing query; the buffer is returned even when the read fails,
      /// so callers must check the result code before using it.
      /// </summary>
      private int GetBinaryValue(string valueName, RegistryValueKind type, out byte[] data, int size) {
        var buffer = new byte[size];
        var retval = RegQueryValueEx(handle.DangerousGetHandle(), valueName, IntPtr.Zero, ref type, buffer, ref size);
        data = buffer;
        return retval;
      }


      public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
      /// <summary>
      /// Closes the native key handle; the disposing flag is not consulted.
      /// </summary>
      protected virtual void Dispose(bool disposing) {
        this.handle.Dispose();
      }


      /// <summary>
      /// Registry strings are UTF-16; trailing terminators are stripped, so bytes for "ab\0" decode
      /// to "ab", while nulls in the middle are kept for the MultiString split.
      /// </summary>
      private static string DecodeString(byte[] data) {
        var retval = Encoding.Unicode.GetString(data);
        if (retval.IndexOf('\0') != -1) {
          retval = retval.TrimEnd(new char[1]);
        }
        return retval;
      }

      /// <summary>
      /// SafeHandle wrapper so that the registry handle is closed by RegCloseKey even if the owning
      /// key is never disposed.
      /// </summary>
      private class RegistryHandle : SafeHandleZeroOrMinusOneIsInvalid {
        [DllImport("advapi32.dll")]
        private static extern int RegCloseKey(IntPtr key);

        internal RegistryHandle(IntPtr preexistingHandle, bool ownsHandle) : base(ownsHandle) {
          base.SetHandle(preexistingHandle);
        }

        /// <summary>
        /// Returns false when the handle is already zero or RegCloseKey fails, which reports the
        /// release as failed to the SafeHandle machinery.
        /// </summary>
        protected override bool ReleaseHandle() {
          if (handle == IntPtr.Zero) {
            return false;
          }
          if (RegCloseKey(handle) != 0) {
            return false;
          }
          handle = IntPtr.Zero;
          return true;
        }
      }
    }


    /// <summary>
    /// Both maps are keyed by the upper-case hive names that RegistryKey.Name returns, such as
    /// "HKEY_LOCAL_MACHINE", which is why path lookups upper-case the path first.
    /// </summary>
    private static readonly IDictionary<string, RegistryKey> hiveNameMap;
    private static readonly IDictionary<string, RegistryHive> hiveNameEnumMap;


    /// <summary>
    /// Builds the lookup tables and ROOTPATTERN once, before any static or instance member is used.
    /// </summary>
    static RegistrySpy() {
      hiveNameEnumMap = new Dictionary<string, RegistryHive>();
      hiveNameMap = new Dictionary<string, RegistryKey>();

      hiveNameMap.Add(Registry.ClassesRoot.Name, Registry.ClassesRoot);
      hiveNameMap.Add(Registry.CurrentConfig.Name, Registry.CurrentConfig);
      hiveNameMap.Add(Registry.CurrentUser.Name, Registry.CurrentUser);
      hiveNameMap.Add(Registry.LocalMachine.Name, Registry.LocalMachine);
      hiveNameMap.Add(Registry.PerformanceData.Name, Registry.PerformanceData);
      hiveNameMap.Add(Registry.Users.Name, Registry.Users);

      hiveNameEnumMap.Add(Registry.ClassesRoot.Name, RegistryHive.ClassesRoot);
      hiveNameEnumMap.Add(Registry.CurrentConfig.Name, RegistryHive.CurrentConfig);
      hiveNameEnumMap.Add(Registry.CurrentUser.Name, RegistryHive.CurrentUser);
      hiveNameEnumMap.Add(Registry.LocalMachine.Name, RegistryHive.LocalMachine);
      hiveNameEnumMap.Add(Registry.PerformanceData.Name, RegistryHive.PerformanceData);
      hiveNameEnumMap.Add(Registry.Users.Name, RegistryHive.Users);

      // The root must be followed by a backslash or the end of the string, so "HKEY_USERS\x" and
      // "HKEY_USERS" match but "HKEY_USERSX" does not.
      const string FORMAT = @"^({0}|{1}|{2}|{3}|{4}|{5})(\\|$)";
      ROOTPATTERN = string.Format(FORMAT,
          Registry.ClassesRoot.Name,
          Registry.CurrentConfig.Name,
          Registry.CurrentUser.Name,
          Registry.LocalMachine.Name,
          Registry.PerformanceData.Name,
          Registry.Users.Name
      );
    }

    private static readonly string ROOTPATTERN;

    private const string NULLPATH = "Registry path cannot be null.";
    private const string INVALIDPATH = "Registry path '{0}' is not valid.";
    private const string NOSUCHPATH = "Registry path '{0}' does not exist.";


    /// <summary>
    /// Checks only that the path starts with a known hive after short names are expanded; it does
    /// not check whether the key exists. For example, "hklm\Software" becomes
    /// "HKEY_LOCAL_MACHINE\Software" and matches because the pattern ignores case.
    /// </summary>
    public static bool IsValidPath(string path) {
      if (path == null) {
        return false;
      }
      path = ExpandRootNames(path);
      if (!Regex.IsMatch(path, ROOTPATTERN, RegexOptions.IgnoreCase)) {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Returns true when the key can be opened for reading in the chosen view; each opener returns
    /// null for a missing key instead of throwing.
    /// </summary>
    public bool KeyExists(string keyPath, View registryView) {
      if (keyPath == null) {
        throw new ArgumentNullException("keyPath", NULLPATH);
      }
      if (!IsValidPath(keyPath)) {
        throw new ArgumentException(string.Format(INVALIDPATH, keyPath), "keyPath");
      }

      var result = false;
      if (registryView == View.Normal) {
        using (var key = GetRegistryKey(keyPath)) {
          result = key != null;
        }
      }
      else {
        using (var key = GetAlternateRegistryKey(keyPath)) {
          result = key != null;
        }
      }
      return result;
    }
    public bool KeyExists(string keyPath) {
      return KeyExists(keyPath, View.Normal);
    }

    public bool ValueExists(string valuePath, View registryView) {
      if (valuePath == null) {
        throw new ArgumentNullException("valuePath", NULLPATH);
      }
      if (!IsValidPath(valuePath)) {
        throw new ArgumentException(string.Format(INVALIDPATH, valuePath), "valuePath");
      }
      // The text after the last backslash is the value name and the text before it is the key, so
      // "HKLM\Software\Foo\Bar" checks value "Bar" in key "HKLM\Software\Foo", and a trailing
      // backslash selects the key's default (empty-named) value.
      var valueName = valuePath.EndsWith(@"\") ? "" : valuePath.Substring(valuePath.LastIndexOf('\\') + 1);
      var keyPath = valuePath.Substring(0, valuePath.LastIndexOf('\\'));

      var result = false;

      if (registryView == View.Normal) {
        using (var key = GetRegistryKey(keyPath)) {
          // A value counts as existing only when reading it returns non-null; the short-circuit
          // skips the read when the key is missing.
          result = key != null && key.GetValue(valueName) != null;
        }
      }
      else {
        using (var key = GetAlternateRegistryKey(keyPath)) {
          result = key != null && key.GetValue(valueName) != null;
        }
      }
      return result;
    }
    public bool ValueExists(string valuePath) {
      return ValueExists(valuePath, View.Normal);
    }

    /// <summary>
    /// Unlike KeyExists, this throws ArgumentException for a key that does not exist instead of
    /// returning a count of zero.
    /// </summary>
    public int SubkeyCount(string keyPath, View registryView) {
      if (keyPath == null) {
        throw new ArgumentNullException("keyPath", NULLPATH);
      }
      if (!IsValidPath(keyPath)) {
        throw new ArgumentException(string.Format(INVALIDPATH, keyPath), "keyPath");
      }

      int result;
      if (registryView == View.Normal) {
        using (var key = GetRegistryKey(keyPath)) {
          if (key == null) {
            throw new ArgumentException(string.Format(NOSUCHPATH, keyPath), "keyPath");
          }
          result = key.SubKeyCount;
        }
      }
      else {
        using (var key = GetAlternateRegistryKey(keyPath)) {
          if (key == null) {
            throw new ArgumentException(string.Format(NOSUCHPATH, keyPath), "keyPath");
          }
          result = key.SubKeyCount;
        }
      }
      return result;
    }
    public int SubkeyCount(string keyPath) {
      return SubkeyCount(keyPath, View.Normal);
    }

    public int ValueCount(string keyPath, View registryView) {
      if (keyPath == null) {
        throw new ArgumentNullException("keyPath", NULLPATH);
      }
      if (!IsValidPath(keyPath)) {
        throw new ArgumentException(string.Format(INVALIDPATH, keyPath), "keyPath");
      }

      int result;
      if (registryView == View.Normal) {
        using (var key = GetRegistryKey(keyPath)) {
          if (key == null) {
            throw new ArgumentException(string.Format(NOSUCHPATH, keyPath), "keyPath");
          }
          result = key.ValueCount;
        }
      }
      else {
        using (var key = GetAlternateRegistryKey(keyPath)) {
          if (key == null) {
            throw new ArgumentException(string.Format(NOSUCHPATH, keyPath), "keyPath");
          }
          result = key.ValueCount;
        }
      }
      return result;
    }
    public int ValueCount(string keyPath) {
      return ValueCount(keyPath, View.Normal);
    }

    /// <summary>
    /// Throws ArgumentException when either the key or the value is missing, so a returned result
    /// comes from a value that was found to exist.
    /// </summary>
    public object GetValue(string valuePath, View registryView) {
      if (valuePath == null) {
        throw new ArgumentNullException("valuePath", NULLPATH);
      }
      if (!IsValidPath(valuePath)) {
        throw new ArgumentException(string.Format(INVALIDPATH, valuePath), "valuePath");
      }
      var valueName = valuePath.EndsWith(@"\") ? "" : valuePath.Substring(valuePath.LastIndexOf('\\') + 1);
      var keyPath = valuePath.Substring(0, valuePath.LastIndexOf('\\'));

      object result;
      if (registryView == View.Normal) {
        using (var key = GetRegistryKey(keyPath)) {
          if (key == null) {
            throw new ArgumentException(string.Format(NOSUCHPATH, valuePath), "valuePath");
          }
          // ValueExists opens the same key a second time in the same view to check the value
          // before it is read through the key already open here.
          if (!ValueExists(valuePath, View.Normal)) {
            throw new ArgumentException(string.Format(NOSUCHPATH, valuePath), "valuePath");
          }
          result = key.GetValue(valueName);
        }
      }
      else {
        using (var key = GetAlternateRegistryKey(keyPath)) {
          if (key == null) {
            throw new ArgumentException(string.Format(NOSUCHPATH, valuePath), "valuePath");
          }
          if (!ValueExists(valuePath, View.Alternate)) {
            throw new ArgumentException(string.Format(NOSUCHPATH, valuePath), "valuePath");
          }
          result = key.GetValue(valueName);
        }
      }
      return result;
    }
    public object GetValue(string valuePath) {
      return GetValue(valuePath, View.Normal);
    }


    /// <summary>
    /// Replaces only a leading short hive name, ignoring case; "HKCU\x" becomes
    /// "HKEY_CURRENT_USER\x", while "HKLMX" becomes "HKEY_LOCAL_MACHINEX", which ROOTPATTERN then
    /// rejects.
    /// </summary>
    private static string ExpandRootNames(string path) {
      path = Regex.Replace(path, "^HKCR", Registry.ClassesRoot.Name, RegexOptions.IgnoreCase);
      path = Regex.Replace(path, "^HKCC", Registry.CurrentConfig.Name, RegexOptions.IgnoreCase);
      path = Regex.Replace(path, "^HKCU", Registry.CurrentUser.Name, RegexOptions.IgnoreCase);
      path = Regex.Replace(path, "^HKLM", Registry.LocalMachine.Name, RegexOptions.IgnoreCase);
      path = Regex.Replace(path, "^HKPD", Registry.PerformanceData.Name, RegexOptions.IgnoreCase);
      path = Regex.Replace(path, "^HKU", Registry.Users.Name, RegexOptions.IgnoreCase);

      return path;
    }

    /// <summary>
    /// Splits the path at its first backslash into a hive name and a subkey path, and opens the
    /// subkey read-only under the matching static Registry key.
    /// </summary>
    private RegistryKey GetRegistryKey(string path) {
      RegistryKey regKey = null;

      // Upper-casing makes the hive part match the dictionary keys; registry lookups ignore case,
      // so the upper-cased subkey path still finds the same key.
      path = ExpandRootNames(path).ToUpper();

      var dividerPos = path.Contains(@"\") ? path.IndexOf(@"\") : path.Length;
      var root = path.Contains(@"\") ? path.Substring(0, dividerPos) : path;

      // The indexer throws KeyNotFoundException for an unknown root, so callers must pass a path
      // that IsValidPath accepted.
      regKey = hiveNameMap[root];
      if (path.Contains(@"\")) {
        // OpenSubKey opens the key read-only and returns null when the subkey does not exist; a
        // root-only path returns the hive key itself.
        regKey = regKey.OpenSubKey(path.Substring(path.IndexOf(@"\") + 1));
      }

      return regKey;
    }

    /// <summary>
    /// A path that is only a root has no backslash, so an empty subkey name is passed and the
    /// root itself is opened.
    /// </summary>
    private AlternateRegistryKey GetAlternateRegistryKey(string path) {
      AlternateRegistryKey regKey = null;

      path = ExpandRootNames(path).ToUpper();

      var dividerPos = path.Contains(@"\") ? path.IndexOf(@"\") : path.Length;
      var root = path.Contains(@"\") ? path.Substring(0, dividerPos) : path;

      // Converts the hive name to a RegistryHive so that AlternateRegistryKey can map it to its
      // native HKEY value.
      var hiveKey = hiveNameEnumMap[root];

      // Error codes 2 and 0x3fa (1018) are the not-found and key-deleted codes, so they make this
      // method return null like GetRegistryKey; any other failure is rethrown.
      try {
        regKey = new AlternateRegistryKey(hiveKey, path.Contains(@"\") ? path.Substring(dividerPos + 1) : String.Empty);
      }
      catch (Win32Exception w32ex) {
        //we expect just this exception
        if (w32ex.NativeErrorCode == 2 || w32ex.NativeErrorCode == 0x3fa) {
          regKey = null;
        }
        else {
          //...but in case the behaviour isn't what we expected, allow for the more noisy alternative
          throw;
        }
      }

      return regKey;
    }
  }
}
