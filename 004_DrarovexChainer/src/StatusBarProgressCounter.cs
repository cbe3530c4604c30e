using System.Diagnostics;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A right-aligned tool-strip progress bar whose width is set in the constructor and which
    /// never moves into overflow. AddToContainer only traces, and CounterControl exposes the hosted
    /// ProgressBar control.
    /// </summary>
    internal class StatusBarProgressCounter : ToolStripProgressBar, ProgressCounter
    {
        internal StatusBarProgressCounter(int length)
            : base()
        {
            AutoSize = true;
            ToolTipText = "Progress of entire task";
            Alignment = ToolStripItemAlignment.Right;
            Overflow = ToolStripItemOverflow.Never;
            Style = ProgressBarStyle.Continuous;
            Width = length;
        }

        public void AddToContainer(Control container)
        {
            Trace.WriteLine("StatusBarProgressCounter.AddToContainer");
        }

        public Control CounterControl { get { return ProgressBar; } }
    }

}
