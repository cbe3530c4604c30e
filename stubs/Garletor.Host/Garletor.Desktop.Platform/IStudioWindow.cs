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

        /// <summary>The studio's views by id.</summary>
        IDictionary<string, IView> Views { get; }

        IView ActiveView { get; set; }
    }
}
