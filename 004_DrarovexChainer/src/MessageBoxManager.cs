/*
 * Relabels dialog buttons on the registering thread. Register installs a WH_CALLWNDPROCRET hook
 * for that thread only, so MessageBoxHookProc sees each window message after its window procedure
 * has handled it. When a standard dialog has finished WM_INITDIALOG, the hook writes the current
 * OK, Cancel, Yes and No texts onto the buttons with those ids. Unregister removes the hook. The
 * texts are read afresh for each dialog, so a change between two boxes shows on the next one.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Drarovex.Chainer
{
    /// <summary>
    /// Relabels the buttons of the message boxes this thread shows while registered: a window hook catches each
    /// message box dialog as it is created and sets the texts of its buttons.
    /// </summary>
    internal static class MessageBoxManager
    {
        private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowsHookEx(int hookType, HookProc hook, IntPtr module, int threadId);
        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hook);
        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern IntPtr GetDlgItem(IntPtr dialog, int item);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SetWindowText(IntPtr window, string text);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr window, StringBuilder className, int maxCount);

        private const int WH_CALLWNDPROCRET = 12;
        private const int WM_INITDIALOG = 0x0110;
        /// <summary>
        /// These are the standard dialog command ids that message box buttons carry.
        /// </summary>
        private const int IDOK = 1, IDCANCEL = 2, IDYES = 6, IDNO = 7;

        // Kept in a field so that the delegate handed to the hook stays alive.
        private static readonly HookProc hookProc = MessageBoxHookProc;
        /// <summary>
        /// Zero means not registered, and this field is the only state that Register and Unregister
        /// test.
        /// </summary>
        private static IntPtr hook = IntPtr.Zero;

        /// <summary>
        /// The '&amp;' marks the letter that becomes the button's access key.
        /// </summary>
        public static string OK { get; set; } = "&OK";
        public static string Cancel { get; set; } = "&Cancel";
        public static string Yes { get; set; } = "&Yes";
        public static string No { get; set; } = "&No";

        public static void Register()
        {
            if (hook != IntPtr.Zero)
            {
                throw new InvalidOperationException("The message box manager is already registered.");
            }
#pragma warning disable 618 // the hook needs the native thread id
            // A zero module and the current thread's id give a hook for this thread only. A failed
            // call returns zero, which leaves the manager unregistered.
            hook = SetWindowsHookEx(WH_CALLWNDPROCRET, hookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());
#pragma warning restore 618
        }

        public static void Unregister()
        {
            if (hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hook);
                hook = IntPtr.Zero;
            }
        }

        private static IntPtr MessageBoxHookProc(int code, IntPtr wParam, IntPtr lParam)
        {
            // A negative code must be passed on without any processing.
            if (code >= 0)
            {
                // CWPRETSTRUCT: lResult, lParam, wParam, message, hwnd.
                var size = IntPtr.Size;
                // With these offsets the message sits at byte 24 and hwnd at byte 32 on 64-bit, or
                // at 12 and 16 on 32-bit.
                var message = Marshal.ReadInt32(lParam, size * 3);
                var window = Marshal.ReadIntPtr(lParam, size * 4);
                var className = new StringBuilder(10);
                GetClassName(window, className, className.Capacity);
                // "#32770" is the class of standard dialog windows, which message boxes use, so
                // any such dialog on this thread is relabelled.
                if (message == WM_INITDIALOG && className.ToString() == "#32770")
                {
                    SetButton(window, IDOK, OK);
                    SetButton(window, IDCANCEL, Cancel);
                    SetButton(window, IDYES, Yes);
                    SetButton(window, IDNO, No);
                }
            }
            // The call is passed on in every case, so hooks later in the chain still see the
            // message.
            return CallNextHookEx(hook, code, wParam, lParam);
        }

        private static void SetButton(IntPtr dialog, int id, string text)
        {
            var button = GetDlgItem(dialog, id);
            // GetDlgItem returns zero for a button the box lacks, such as Yes and No on an OK-only
            // box, and that button is skipped.
            if (button != IntPtr.Zero)
            {
                SetWindowText(button, text);
            }
        }
    }
}
