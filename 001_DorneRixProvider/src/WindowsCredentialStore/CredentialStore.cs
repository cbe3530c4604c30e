/*
 * Stores one secret per target name as a generic credential of the current user through the
 * advapi32 CredReadW, CredWriteW and CredDeleteW functions. Load copies the secret out of the
 * buffer returned by CredRead and then frees that buffer. Save writes the secret as UTF-16 text.
 * Load and Delete treat a missing credential as an ordinary case and throw Win32Exception for any
 * other error.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorneRix.Provider.WindowsCredentialStore;

/// <summary>
/// Generic credentials of the current user in the Windows credential store (advapi32 Cred* functions), one secret
/// per target name.
/// </summary>
public static class CredentialStore
{
    private const int CredTypeGeneric = 1;
    private const int CredPersistLocalMachine = 2;
    private const int ErrorNotFound = 1168;

    /// <summary>The stored secret, or null when the target has none.</summary>
    public static string Load(string target)
    {
        // A not-found error returns null, so a missing credential can be told apart from an empty
        // one.
        if (!CredRead(target, CredTypeGeneric, 0, out var credentialPointer))
        {
            var error = Marshal.GetLastWin32Error();
            if (error == ErrorNotFound) return null;
            throw new Win32Exception(error);
        }

        try
        {
            var credential = Marshal.PtrToStructure<Credential>(credentialPointer);
            // A credential with no blob loads as an empty string rather than null.
            if (credential.CredentialBlob == IntPtr.Zero || credential.CredentialBlobSize == 0) return string.Empty;
            // The blob size is in bytes and UTF-16 uses two bytes per character, so a 10-byte blob
            // gives 5 characters; the length is passed explicitly, so no terminator is needed.
            return Marshal.PtrToStringUni(credential.CredentialBlob, (int)credential.CredentialBlobSize / 2);
        }
        finally
        {
            // The buffer allocated by CredRead is freed in finally, so it is released even when
            // marshalling throws.
            CredFree(credentialPointer);
        }
    }

    /// <summary>Writes the secret (UTF-16), replacing what the target held.</summary>
    public static void Save(string target, string secret)
    {
        // The byte count excludes the terminator that StringToCoTaskMemUni adds, so "abc" is
        // stored as 6 bytes and loads back as 3 characters.
        var blobSize = Encoding.Unicode.GetByteCount(secret ?? string.Empty);
        // A null secret is stored as an empty one, and the unmanaged copy is disposed once the
        // write returns.
        using (var blob = new SafeCoTaskMemHandle(Marshal.StringToCoTaskMemUni(secret ?? string.Empty)))
        {
            var credential = new Credential
            {
                Type = CredTypeGeneric,
                TargetName = target,
                CredentialBlob = blob.DangerousGetHandle(),
                CredentialBlobSize = (uint)blobSize,
                Persist = CredPersistLocalMachine,
                UserName = Environment.UserName
            };

            // CredWrite replaces any existing generic credential with the same target name.
            if (!CredWrite(ref credential, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }
    }

    /// <summary>Removes the target's secret; a target without one is left as it is.</summary>
    public static void Delete(string target)
    {
        // Deleting a target that has no credential is not an error; every other failure throws.
        if (!CredDelete(target, CredTypeGeneric, 0))
        {
            var error = Marshal.GetLastWin32Error();
            if (error != ErrorNotFound) throw new Win32Exception(error);
        }
    }

    /// <summary>
    /// The fields mirror the native CREDENTIALW structure in order, and the Unicode charset
    /// marshals the strings as wide strings, so the order must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct Credential
    {
        public uint Flags;
        public int Type;
        public string TargetName;
        public string Comment;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
        public uint CredentialBlobSize;
        public IntPtr CredentialBlob;
        public int Persist;
        public uint AttributeCount;
        public IntPtr Attributes;
        public string TargetAlias;
        public string UserName;
    }

    [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool CredRead(string target, int type, int flags, out IntPtr credential);

    [DllImport("advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool CredWrite(ref Credential credential, int flags);

    [DllImport("advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool CredDelete(string target, int type, int flags);

    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern void CredFree(IntPtr credential);
}
