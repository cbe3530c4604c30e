using System;
using System.ComponentModel;
using Drarovex.Chainer.Customisation;
using Drarovex.Common;
using System.Windows.Forms;

namespace Drarovex.Chainer.DataCollection
{
    /// <summary>
    ///     Provides a user interface used to collect data when executing a workflow.
    /// </summary>
	public class CollectorControl : UserControl, ISupportInitialize
	{
        #region Construction

        /// <summary>
        ///     Initializes a new instance of the <see cref="CollectorControl"/> class.
        /// </summary>
        public CollectorControl()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

		#endregion

		#region Events

		/// <summary>
		///     Occurs when a collector control has finished.
		/// </summary>
		public event EventHandler<FinishedEventArgs> Finished;

		#endregion

		#region Methods

		#region Public Methods

        /// <summary>
        ///     Runs the task or tasks contained in a collector control.
        /// </summary>
        /// <param name="stepNumber">The number of the step initiating the run.</param>
        /// <param name="direction">A value indicating to proceed with or revert to a workflow processing step.</param>
        public virtual void Run(int stepNumber, WorkflowDirection direction)
        {
            // The direction passes through unchanged, but Result keeps its default error outcome.
            // When the UI level is None, no Finished event is raised, so anything waiting on it is
            // never signalled.
            if (ChainerServices.UILevel != UserInterfaceLevel.None)
            {
                OnFinished(new FinishedEventArgs(direction));
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///     Raises the <see cref="Finished"/> event.
        /// </summary>
        /// <param name="e">An <see cref="FinishedEventArgs"/> object that contains the outcome
        ///     of the collector control's task or tasks.</param>
        public virtual void OnFinished(FinishedEventArgs e)
        {
            // The null-conditional call reads the delegate once, so raising with no subscribers
            // does nothing, and a handler removed meanwhile cannot cause a NullReferenceException.
            this.Finished?.Invoke(this, e);
        }
        #endregion

        #region Private Methods

        // This method is called by the Windows Forms designer when initializing the component.
        public void BeginInit()
		{
			// The control fills its parent at run time or when unsited. In the designer it keeps
			// its own size so it can still be laid out.
			if (Site == null || !DesignMode)
				Dock = DockStyle.Fill;
		}

		// This method is called by the Windows Forms designer when initializing the component.
		public void EndInit()
		{
		}

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged
        /// resources; <c>false</c> to release only unmanaged resources.</param>
	    protected override void Dispose(bool disposing)
	    {
	        // components stays null unless designer code creates it, so it is checked first.
	        if (disposing && (components != null))
	        {
	            components.Dispose();
	        }
	        // The base class must release its own resources even when disposing is false.
	        base.Dispose(disposing);
	    }

        #region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components = null;

	    private void InitializeComponent()
	    {
	        this.SuspendLayout();
	        // 
	        // CollectorControl
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = AutoScaleMode.Font;
	        this.Name = "CollectorControl";
	        this.Size = new System.Drawing.Size(500, 375);
	        this.ResumeLayout(false);
	    }
	    #endregion


#endregion

#endregion
    }
}
