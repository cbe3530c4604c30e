// Stand-in for the studio platform's main window: a plain WinForms form, created when first asked for; the active
// view's explorer bar sits on the left, its content fills the rest.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform
{
    public class StudioWindow : IStudioWindow
    {
        private readonly Lazy<Form> _form = new Lazy<Form>(() => new Form { Text = "Studio", Size = new Size(1024, 768) });
        private readonly Lazy<IReadOnlyDictionary<string, IView>> _views;
        private IView _activeView;

        public StudioWindow(IContainer container)
        {
            _views = new Lazy<IReadOnlyDictionary<string, IView>>(() => LoadableViews(container).ToDictionary(view => view.Id));
        }

        /// <summary>
        /// The registered views, leaving out those that can't be created here: under Mono a view whose class (or a
        /// service it needs) names a WPF type fails to load.
        /// </summary>
        private static IEnumerable<IView> LoadableViews(IContainer container)
        {
            var views = (IReadOnlyList<IView>)container.GetAllInstancesFor<IView>();
            for (var i = 0; i < views.Count; i++)
            {
                IView view;
                try
                {
                    view = views[i];
                }
                catch (Exception e) when (e is TypeLoadException || e.InnerException is TypeLoadException)
                {
                    continue;
                }
                yield return view;
            }
        }

        public Rectangle Bounds => _form.Value.Bounds;

        public IWin32Window NativeWindow => _form.Value;

        public IWin32Window DefaultOwnerWindow => _form.Value;

        public IReadOnlyDictionary<string, IView> Views => _views.Value;

        public IView ActiveView
        {
            get => _activeView;
            set
            {
                if (_activeView == value)
                {
                    return;
                }
                _activeView = value;
                value.Init(new SettingsGroup(value.Id, null));
                var form = _form.Value;
                form.SuspendLayout();
                form.Controls.Clear();
                if (value.GetContentControl() is Control content)
                {
                    content.Dock = DockStyle.Fill;
                    form.Controls.Add(content);
                }
                if (value.GetExplorerBarControl() is Control explorer)
                {
                    explorer.Dock = DockStyle.Left;
                    form.Controls.Add(explorer);
                }
                form.Text = "Studio - " + value.Name;
                form.ResumeLayout();
                value.Activate();
            }
        }
    }
}
