/*
 * Reports facts about the running machine: OS version and service pack, whether the OS is 64-bit,
 * the product type, domain and workgroup membership, running processes and privileges. Version,
 * service-pack text and domain come from .NET; the product type, service-pack major number, WOW64
 * status and workgroup come from kernel32 and Netapi32 through P/Invoke. Each property queries the
 * system again on every read.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Net.NetworkInformation;

namespace Drarovex.Chainer.Customisation {
  public class SystemSpy {
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool IsWow64Process(IntPtr processHandle, out bool isWow64Process);
    [DllImport("Netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int NetGetJoinInformation(string server, out IntPtr domain, out NetJoinStatus status);
    [DllImport("Netapi32.dll", SetLastError = true)]
    private static extern int NetApiBufferFree(IntPtr buffer);

    private enum NetJoinStatus {
      NetSetupUnknownStatus = 0,
      NetSetupUnjoined,
      NetSetupWorkgroupName,
      NetSetupDomainName
    }

    public System.Version VersionNumber {
      get {
        return System.Environment.OSVersion.Version;
      }
    }
    public string ServicePack {
      get {
        return System.Environment.OSVersion.ServicePack;
      }
    }
    /// <summary>
    /// A 64-bit process implies a 64-bit OS; a 32-bit process is on a 64-bit OS exactly when it
    /// runs under WOW64.
    /// </summary>
    public bool Is64BitOS {
      get {
        if (IntPtr.Size * 8 == 64) {
          return true;
        }


        bool iswow64;
        // The Process object from GetCurrentProcess is not disposed; a failed call throws a
        // Win32Exception built from the last error, which SetLastError preserves.
        if (!IsWow64Process(Process.GetCurrentProcess().Handle, out iswow64)) {
          throw new Win32Exception();
        }
        if (iswow64) {
          return true;
        }


        return false;
      }
    }
    /// <summary>
    /// Compares process names, which have no ".exe" extension, ordinally and ignoring case, so
    /// "NOTEPAD" matches a running notepad.
    /// </summary>
    public bool IsProcessRunning(string processName) {
      return Array.Exists(Process.GetProcesses(), delegate(Process p) {
        return String.Equals(p.ProcessName, processName, StringComparison.OrdinalIgnoreCase);
      });
    }
    public OSProductTypes OSProduct {
      get {
        var info = new OSVERSIONINFOEX();
        // GetVersionEx requires the size field to be set before the call, and it uses the size to
        // decide which structure layout to fill.
        info.OSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
        if (!GetVersionEx(ref info)) {
          throw new Win32Exception();
        }


        return info.ProductType;
      }
    }
    public short ServicePackMajor {
      get {
        var info = new OSVERSIONINFOEX();
        info.OSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
        if (!GetVersionEx(ref info)) {
          throw new Win32Exception();
        }


        return info.ServicePackMajor;
      }
    }


    public string MachineDomain {
      get {
        return IPGlobalProperties.GetIPGlobalProperties().DomainName;
      }
    }


    /// <summary>
    /// Returns an empty string unless the call succeeds and the machine is joined to a workgroup,
    /// as opposed to a domain or nothing.
    /// </summary>
    public string WorkGroup {
      get {
        var retval = String.Empty;
        var buffer = IntPtr.Zero;
        try {
          NetJoinStatus joinStatus;
          var result = NetGetJoinInformation(null, out buffer, out joinStatus);
          if (result == 0 && joinStatus == NetJoinStatus.NetSetupWorkgroupName) {
            retval = Marshal.PtrToStringAuto(buffer);
          }
        }
        finally {
          // NetGetJoinInformation allocates the name buffer, which is freed here on every path,
          // including when the status is not a workgroup.
          if (buffer != IntPtr.Zero) {
            NetApiBufferFree(buffer);
          }
        }
        return retval;
      }
    }


    public bool PrivilegeIsGranted(Privilege privilege) {
      return PrivilegeAPI.IsGranted(privilege);
    }
    public bool PrivilegeIsEnabled(Privilege privilege) {
      return PrivilegeAPI.IsEnabled(privilege);
    }


    /// <summary>
    /// The byte values match the product-type byte that GetVersionEx writes into OSVERSIONINFOEX.
    /// </summary>
    public enum OSProductTypes : byte {
      WorkStation = 1,
      DomainController = 2,
      Server = 3
    }

    /// <summary>
    /// Field order and sizes must match the native structure exactly, because GetVersionEx writes
    /// into it by layout; CSDVersion is a fixed 128-character inline buffer.
    /// </summary>
    struct OSVERSIONINFOEX {
      public int OSVersionInfoSize;
      public int MajorVersion;
      public int MinorVersion;
      public int BuildNumber;
      public int PlatformId;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
      public string CSDVersion;
      public short ServicePackMajor;
      public short ServicePackMinor;
      public short SuiteMask;
      public OSProductTypes ProductType;
      public byte Reserved;
    }
  }
}
