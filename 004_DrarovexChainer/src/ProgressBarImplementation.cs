/*
 * A WinForms progress bar that acts as a ProgressCounter. It sizes itself to its container's width
 * at the default height, adds itself to that container and serves as its own CounterControl.
 */
using System;
using Drarovex.Common;
using System.Diagnostics;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer
{
    class ProgressBarImplementation : ProgressBar, ProgressCounter
    {
        public void AddToContainer(Control container)
        {
            Trace.WriteLine("ProgressBarImplementation.AddToContainer");
            if (container == null) { throw new ArgumentNullException(nameof(container)); }
            Style = ProgressBarStyle.Continuous;
            Size = new System.Drawing.Size(container.Width, DefaultSize.Height);
            container.Controls.Add(this);
        }

        public Control CounterControl { get { return this; } }
    }
}
