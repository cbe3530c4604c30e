using System;
using System.Diagnostics;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer
{
    /// <summary>
    /// Decides what the user sees: a message at or below the interface level is shown in a message box, any other
    /// is written to the console (unless NoConsole is set). The level starts at None until the command line is read.
    /// </summary>
    internal class InterfaceCoordinator
    {
        private UserInterfaceLevel level = UserInterfaceLevel.None;
        private int waiting;

        /// <summary>
        /// Setting the level also publishes it to customisation code through ChainerServices.
        /// </summary>
        public UserInterfaceLevel Level
        {
            get => level;
            set
            {
                level = value;
                ChainerServices.UILevel = value;
            }
        }

        public bool NoConsole { get; set; }

        public DialogResult ReportAtLevel(UserInterfaceLevel messageLevel, string text)
        {
            return ReportAtLevel(messageLevel, text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Gives the button the user chose, or DialogResult.None when the message was not shown in a box.
        /// </summary>
        public DialogResult ReportAtLevel(UserInterfaceLevel messageLevel, string text, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Trace.WriteLine("InterfaceCoordinator.ReportAtLevel");
            if (Level != UserInterfaceLevel.None && Level >= messageLevel)
            {
                return MessageBox.Show(text, Application.ProductName, buttons, icon, defaultButton);
            }
            if (!NoConsole)
            {
                Console.WriteLine(text);
            }
            return DialogResult.None;
        }

        /// <summary>
        /// Shows the wait cursor until as many StopWaiting calls have followed.
        /// </summary>
        public void StartWaiting()
        {
            if (waiting++ == 0)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        public void StopWaiting()
        {
            if (waiting > 0 && --waiting == 0)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public ProgressCounter CreateBoundedProgressCounter()
        {
            return new ProgressBarImplementation();
        }

        /// <summary>
        /// A counter for work of unknown length: it starts again from zero when it reaches its maximum.
        /// </summary>
        public ProgressCounter CreateEndlessProgressCounter()
        {
            return new EndlessProgressBar();
        }

        public override string ToString()
        {
            return $"{GetType().FullName}: level {Level}, console {(NoConsole ? "off" : "on")}, waiting {waiting}";
        }

        private class EndlessProgressBar : ProgressBarImplementation, ProgressCounter
        {
            public new void Increment(int n)
            {
                Value = (Value + n) % (Maximum + 1);
            }
        }
    }
}
