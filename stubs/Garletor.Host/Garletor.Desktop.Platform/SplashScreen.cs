// Stand-in for the studio platform's splash screen: a borderless window showing the splash image while the studio
// starts. It shows no progress, so it takes no events from the event aggregator.
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    public class SplashScreen : ISplashScreen
    {
        private Form _form;

        public Icon Icon { get; set; }

        public Image Image { get; set; }

        public bool CloseTriggered { get; private set; }

        public void StartSplashScreen()
        {
            _form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                Icon = Icon,
                BackgroundImage = Image,
                ClientSize = Image?.Size ?? new Size(400, 300)
            };
            _form.Show();
            _form.Refresh();
        }

        public void RegisterEvents(IEventAggregator eventAggregator)
        {
        }

        public void Close()
        {
            CloseTriggered = true;
            _form?.Close();
        }
    }
}
