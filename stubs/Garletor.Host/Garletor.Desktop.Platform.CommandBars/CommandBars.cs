// Stand-in for the studio platform's command bars: a context menu is a WinForms context menu whose items run the
// studio's actions (found by id in the action service); the ribbon keeps its tabs, groups and action ids (there is
// no ribbon to draw here).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform.CommandBars
{
    public class CommandBars : ICommandBars
    {
        public IRibbon Ribbon { get; } = new RibbonItems();

        public IContextMenu CreateContextMenu(string id) => new ContextMenu(id);

        internal static IAction FindAction(string actionId) =>
            StudioPluginManager.Resolve<IActionService>().Actions.FirstOrDefault(action => action.Id == actionId);

        internal class Item : ICommandBarActionMenu, IRibbonGroup
        {
            public Item(string id, string text, params string[] actionIds)
            {
                Id = id;
                Text = text;
                Items.AddRange(actionIds);
            }

            public string Id { get; }

            public string Text { get; set; }

            /// <summary>The ids of the actions and items, in order.</summary>
            public List<string> Items { get; } = new List<string>();

            public void Add(string actionId) => Items.Add(actionId);

            public void Add(ICommandBarItem item) => Items.Add(item.Id);
        }

        private class RibbonItems : IRibbon
        {
            private readonly Dictionary<string, Tab> _tabs = new Dictionary<string, Tab>();

            public IRibbonTab FindRibbonTabByPath(string path) => _tabs.TryGetValue(path, out var tab) ? tab : _tabs[path] = new Tab();

            private class Tab : IRibbonTab
            {
                private readonly List<IRibbonGroup> _groups = new List<IRibbonGroup>();

                public IRibbonGroup FindRibbonGroupByPath(string path)
                {
                    var group = _groups.FirstOrDefault(g => g.Id == path);
                    if (group == null)
                    {
                        _groups.Add(group = new Item(path, path));
                    }
                    return group;
                }

                public void Add(IRibbonGroup group) => _groups.Add(group);
            }
        }

        private class ContextMenu : IContextMenu
        {
            private readonly ContextMenuStrip _strip = new ContextMenuStrip();
            private Control _sourceControl;

            public ContextMenu(string id)
            {
                _strip.Name = id;
                _strip.Opening += (sender, e) =>
                {
                    foreach (var item in _strip.Items.OfType<ToolStripMenuItem>())
                    {
                        var action = FindAction((string)item.Tag);
                        item.Text = action?.Name ?? (string)item.Tag;
                        item.Enabled = action != null && action.Enabled;
                    }
                };
            }

            public Control SourceControl
            {
                get => _sourceControl;
                set
                {
                    _sourceControl = value;
                    _sourceControl.ContextMenuStrip = _strip;
                }
            }

            public void Add(string actionId)
            {
                var item = new ToolStripMenuItem(actionId) { Tag = actionId };
                item.Click += (sender, e) => FindAction(actionId)?.Execute();
                _strip.Items.Add(item);
            }

            public void Add(ICommandBarItem item) => _strip.Items.Add(new ToolStripSeparator { Name = item.Id });
        }
    }
}
