// Stand-in for the studio platform's command bar contract: the default keyboard shortcut of an action.
using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.CommandBars
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ShortcutAttribute : Attribute
    {
        public ShortcutAttribute(Keys shortcut)
        {
            Shortcut = shortcut;
        }

        public Keys Shortcut { get; }
    }
}
