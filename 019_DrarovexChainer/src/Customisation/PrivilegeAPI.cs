/*
 * Answers whether this process's access token holds a named privilege, and whether it is enabled.
 * Both public checks go through Find, which turns the privilege name into its LUID, opens the
 * process token for query, reads the token's privilege list into unmanaged memory and scans it for
 * that LUID. It frees the memory and closes the token on every exit path, exceptions included.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Drarovex.Chainer.Customisation {
  /// <summary>
  /// Reads the privileges in this process's access token.
  /// </summary>
  internal static class PrivilegeAPI {
    [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool LookupPrivilegeValue(string systemName, string name, out long luid);
    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool OpenProcessToken(IntPtr process, uint access, out IntPtr token);
    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool GetTokenInformation(IntPtr token, int informationClass, IntPtr information, int length, out int returnLength);
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CloseHandle(IntPtr handle);

    private const uint TOKEN_QUERY = 0x8;
    private const int TokenPrivileges = 3;
    private const uint SE_PRIVILEGE_ENABLED = 0x2;

    /// <summary>
    /// True when the privilege is in the token, enabled or not.
    /// </summary>
    public static bool IsGranted(Privilege privilege) {
      // The attribute bits are discarded, so a privilege that is present but disabled still
      // counts.
      return Find(privilege, out _);
    }

    public static bool IsEnabled(Privilege privilege) {
      // A privilege missing from the token gives false because Find returns false. Attributes of 0
      // give false, and any value with the 0x2 bit set gives true.
      return Find(privilege, out var attributes) && (attributes & SE_PRIVILEGE_ENABLED) != 0;
    }

    private static bool Find(Privilege privilege, out uint attributes) {
      attributes = 0;
      // The enum member names are the privilege names the system knows.
      if (!LookupPrivilegeValue(null, privilege.ToString(), out var luid)) {
        // A Win32Exception built with no arguments takes the error code the failed call left,
        // which SetLastError keeps.
        throw new Win32Exception();
      }
      if (!OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_QUERY, out var token)) {
        throw new Win32Exception();
      }
      try {
        // This call passes no buffer and only learns the needed size in bytes, so its failure here
        // is expected and ignored.
        GetTokenInformation(token, TokenPrivileges, IntPtr.Zero, 0, out var size);
        var buffer = Marshal.AllocHGlobal(size);
        try {
          if (!GetTokenInformation(token, TokenPrivileges, buffer, size, out size)) {
            throw new Win32Exception();
          }
          // TOKEN_PRIVILEGES: a count, then LUID_AND_ATTRIBUTES entries of an 8-byte LUID and 4-byte attributes.
          var count = Marshal.ReadInt32(buffer);
          for (var i = 0; i < count; i++) {
            // Entry i starts after the 4-byte count. For example, entry 2 sits at 4 + 2 * 12 = 28,
            // and its attributes at 36.
            var offset = 4 + i * 12;
            if (Marshal.ReadInt64(buffer, offset) == luid) {
              attributes = (uint) Marshal.ReadInt32(buffer, offset + 8);
              return true;
            }
          }
          return false;
        }
        finally {
          Marshal.FreeHGlobal(buffer);
        }
      }
      finally {
        CloseHandle(token);
      }
    }
  }
}
