// Stand-in for the studio platform's settings dialog of one object: a WinForms window listing the pages of its
// categories (filled by the registered ISettingsPageCategory of each); a page whose control is a WinForms control
// shows it. OK validates and saves every page, then raises Saved.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    public class SettingsDialogWindow : ISettingsDialogWindow
    {
        private readonly IContainer _container;
        private readonly object _dataSource;
        private readonly List<SettingsPageCategoryReference> _categories = new List<SettingsPageCategoryReference>();
        private readonly List<(SettingsPageReference Reference, AbstractSettingsPage Page)> _pages = new List<(SettingsPageReference, AbstractSettingsPage)>();

        public SettingsDialogWindow(IContainer container, object dataSource)
        {
            _container = container;
            _dataSource = dataSource;
        }

        public string Title { get; set; }

        public bool HasDefaultSettings { get; set; } = true;

        public string ActiveSettingsPageCategoryId { get; set; }

        public string ActiveSettingsPageId { get; set; }

        public event EventHandler Saved;

        public void AddSettingsPageCategory(SettingsPageCategoryReference reference) => _categories.Add(reference);

        public DialogResult ShowDialog(IWin32Window owner)
        {
            foreach (var reference in _categories)
            {
                var category = _container.GetAllInstancesFor<ISettingsPageCategory>().First(c => c.GetType() == reference.CategoryType);
                category.Init(new Site(_dataSource, reference));
                foreach (var pageReference in category.SettingsPages)
                {
                    var page = pageReference.CreatePage(_container);
                    page.DataSource = _dataSource;
                    _pages.Add((pageReference, page));
                }
            }

            using (var form = new Form { Text = Title, Size = new Size(800, 600), StartPosition = FormStartPosition.CenterParent })
            {
                var content = new Panel { Dock = DockStyle.Fill };
                var list = new ListBox { Dock = DockStyle.Left, Width = 200 };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK" };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.Controls.AddRange(new Control[] { content, list, buttons });
                form.CancelButton = cancel;

                list.Items.AddRange(_pages.Select(p => (object)p.Reference.Name).ToArray());
                list.SelectedIndexChanged += (sender, e) =>
                {
                    content.Controls.Clear();
                    if (list.SelectedIndex >= 0 && _pages[list.SelectedIndex].Page.GetControl() is Control control)
                    {
                        control.Dock = DockStyle.Fill;
                        content.Controls.Add(control);
                    }
                };
                ok.Click += (sender, e) =>
                {
                    if (_pages.All(p => p.Page.ValidateInput()))
                    {
                        _pages.ForEach(p => p.Page.Save());
                        Saved?.Invoke(this, EventArgs.Empty);
                        form.DialogResult = DialogResult.OK;
                    }
                };
                if (_pages.Count > 0)
                {
                    list.SelectedIndex = Math.Max(0, _pages.FindIndex(p => p.Reference.Id == ActiveSettingsPageId));
                }
                return form.ShowDialog(owner);
            }
        }

        public void Dispose()
        {
            _pages.ForEach(p => p.Page.Dispose());
            _pages.Clear();
        }

        private class Site : ISettingsPageCategorySite
        {
            public Site(object dataSource, SettingsPageCategoryReference reference)
            {
                DataSource = dataSource;
                Reference = reference;
            }

            public object DataSource { get; }

            public SettingsPageCategoryReference Reference { get; }
        }
    }
}
