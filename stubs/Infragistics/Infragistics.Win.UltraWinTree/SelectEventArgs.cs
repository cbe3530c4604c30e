// Stand-in for the Infragistics tree: the selection after it changed.
using System;

namespace Infragistics.Win.UltraWinTree
{
    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections)
        {
            NewSelections = newSelections;
        }

        public SelectedNodesCollection NewSelections { get; }
    }
}
