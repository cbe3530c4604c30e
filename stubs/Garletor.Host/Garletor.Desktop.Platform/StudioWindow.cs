// Stand-in for the studio platform's main window: a plain WinForms form, created when first asked for, and the views
// the host adds to it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    public class StudioWindow : IStudioWindow
    {
        private readonly Lazy<Form> _form = new Lazy<Form>(() => new Form { Text = "Studio", Size = new Size(1024, 768) });

        public Rectangle Bounds => _form.Value.Bounds;

        public IWin32Window NativeWindow => _form.Value;

        public IWin32Window DefaultOwnerWindow => _form.Value;

        public IDictionary<string, IView> Views { get; } = new Dictionary<string, IView>();

        public IView ActiveView { get; set; }
    }
}
