// Stand-in for the studio platform's main window contract.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    public interface IStudioWindow
    {
        Rectangle Bounds { get; }

        IWin32Window NativeWindow { get; }

        /// <summary>The owner of the studio's dialogs.</summary>
        IWin32Window DefaultOwnerWindow { get; }

        /// <summary>The registered views, by id.</summary>
        IReadOnlyDictionary<string, IView> Views { get; }

        /// <summary>Setting it shows that view (initialised the first time) in the window.</summary>
        IView ActiveView { get; set; }
    }
}
