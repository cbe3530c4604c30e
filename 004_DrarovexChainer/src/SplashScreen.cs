using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A borderless window showing an image in the middle of the screen while the suite loads. A missing image file
    /// leaves it blank.
    /// </summary>
    internal class SplashScreen : Form
    {
        internal SplashScreen(string imagePath)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(400, 250);
            if (File.Exists(imagePath))
            {
                // Read through a stream, so that the path goes through the runtime's file layer.
                using (var image = File.OpenRead(imagePath))
                {
                    BackgroundImage = new Bitmap(image);
                }
                Size = BackgroundImage.Size;
            }
        }

        public void Reveal()
        {
            Show();
            Refresh();
        }

        public void Conceal()
        {
            Close();
            Dispose();
        }
    }
}
