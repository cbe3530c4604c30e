/*
 * Owns a COM task-memory pointer and frees it with Marshal.FreeCoTaskMem when the handle is
 * released; a handle of zero or -1 counts as invalid and is not released.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace DorneRix.Provider.WindowsCredentialStore;

public sealed class SafeCoTaskMemHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    public SafeCoTaskMemHandle(IntPtr handle)
        : base(ownsHandle: true)
    {
        SetHandle(handle);
    }

    protected override bool ReleaseHandle()
    {
        Marshal.FreeCoTaskMem(handle);
        return true;
    }
}
