// Stand-in for the studio platform's main window: a plain WinForms form, created when first asked for.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    public class StudioWindow : IStudioWindow
    {
        private readonly Lazy<Form> _form = new Lazy<Form>(() => new Form { Text = "Studio", Size = new Size(1024, 768) });

        public Rectangle Bounds => _form.Value.Bounds;

        public IWin32Window NativeWindow => _form.Value;
    }
}
