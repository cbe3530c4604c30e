// Stand-in for the studio platform's feedback of the manager view's feedback control.
namespace Garletor.Desktop.Platform.Controls.Controls
{
    public class ManagerViewFeedback
    {
        public int Rating { get; set; }

        public string Feedback { get; set; }
    }
}
