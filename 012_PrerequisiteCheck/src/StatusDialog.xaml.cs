/*
 * Shows a status window with a label that callers on any thread can update; Instance hands out one
 * shared window.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrerequisiteCheck
{
    /// <summary>
    /// Interaktionslogik für StatusDialog.xaml
    /// </summary>
    public partial class StatusDialog : Window
    {
       private static StatusDialog _instance;

        public StatusDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The window is created on first access and reused after that, though the public
        /// constructor can still make separate windows.
        /// </summary>
        public static StatusDialog Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StatusDialog();
                }
                return _instance;
            }
        }

        public void UpdateMessage(string message)
        {
            // Invoke runs the update on the window's UI thread and waits for it, so worker threads
            // can call this method.
            this.Dispatcher.Invoke(() =>
            {
                this.MessageLabel.Content = message;
                this.MessageLabel.Refresh();
            });
        }
    }
}
