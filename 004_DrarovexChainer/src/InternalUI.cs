using System;
using System.Diagnostics;
using Drarovex.Msi;

namespace Drarovex.Chainer
{
    /// <summary>
    /// The Windows Installer's own user interface: its level and owner window, and the external handler that takes
    /// its messages while the chainer shows them itself.
    /// </summary>
    internal static class InternalUI
    {
        // Every message kind: bit n for message type n << 24 (fatal exit 0 ... show dialog 14, RM files in use 25).
        private const uint AllMessages = 0x7FFF | (1u << 25);
        private static API.InstallUIRecordHandler previousHandler;
        private static API.InstallUILevel defaultLevel = API.InstallUILevel.NoChange;
        private static IntPtr defaultOwner;
        private static bool saved;

        /// <summary>
        /// The window that owns the installer's own dialogs.
        /// </summary>
        public static IntPtr OwnerWindow { get; set; }

        /// <summary>
        /// Whether the installer shows its own closing dialog.
        /// </summary>
        public static bool EndDialogShown { get; set; }

        /// <summary>
        /// Turns the installer's own interface off, or back to basic.
        /// </summary>
        public static void DisableUI(bool disable)
        {
            SetLevel(disable ? API.InstallUILevel.None : API.InstallUILevel.Basic);
        }

        /// <summary>
        /// A basic interface showing progress only, or the installer's default.
        /// </summary>
        public static void SetUIBasic(bool basic)
        {
            SetLevel(basic ? API.InstallUILevel.Basic | API.InstallUILevel.ProgressOnly : API.InstallUILevel.Default);
        }

        public static void InstallUIHandler(API.InstallUIRecordHandler handler)
        {
            Trace.WriteLine("InternalUI.InstallUIHandler");
            API.SetExternalUIRecord(handler, AllMessages, IntPtr.Zero, out previousHandler);
        }

        public static void RestoreUIHandler()
        {
            Trace.WriteLine("InternalUI.RestoreUIHandler");
            API.SetExternalUIRecord(previousHandler, AllMessages, IntPtr.Zero, out _);
            previousHandler = null;
        }

        /// <summary>
        /// Puts back the level and owner window the installer had before the chainer first changed them.
        /// </summary>
        public static void RestoreDefaultUI()
        {
            if (saved)
            {
                API.SetInternalUI(defaultLevel, defaultOwner, out _, out _);
            }
        }

        public static new string ToString()
        {
            return $"{typeof(InternalUI).FullName}: owner window {(OwnerWindow == IntPtr.Zero ? "none" : "set")}, end dialog {EndDialogShown}";
        }

        private static void SetLevel(API.InstallUILevel level)
        {
            if (EndDialogShown && (level & API.InstallUILevel.BaseMask) != API.InstallUILevel.None)
            {
                level |= API.InstallUILevel.EndDialog;
            }
            API.SetInternalUI(level, OwnerWindow, out var oldLevel, out var oldOwner);
            if (!saved)
            {
                defaultLevel = oldLevel;
                defaultOwner = oldOwner;
                saved = true;
            }
        }
    }
}
