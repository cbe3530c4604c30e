using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Drarovex.Chainer
{
    /// <summary>
    /// Passes on the window messages that the system broadcasts (such as WM_SETTINGCHANGE), for the message numbers
    /// asked for with WatchMessage. A hidden top-level window receives them.
    /// </summary>
    internal static class MessageEvents
    {
        private static readonly HashSet<int> watched = new HashSet<int>();
        private static ListeningWindow window;

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public static void WatchMessage(int message)
        {
            watched.Add(message);
            if (window == null)
            {
                window = new ListeningWindow();
            }
        }

        private class ListeningWindow : NativeWindow
        {
            internal ListeningWindow()
            {
                CreateHandle(new CreateParams { Caption = "" });
            }

            protected override void WndProc(ref Message m)
            {
                if (watched.Contains(m.Msg))
                {
                    MessageReceived?.Invoke(null, new MessageReceivedEventArgs(m));
                }
                base.WndProc(ref m);
            }
        }
    }

    internal class MessageReceivedEventArgs : EventArgs
    {
        internal MessageReceivedEventArgs(Message message)
        {
            Message = message;
        }

        public Message Message { get; }
    }
}
