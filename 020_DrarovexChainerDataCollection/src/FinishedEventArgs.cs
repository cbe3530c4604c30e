using System;
using Drarovex.Common;

namespace Drarovex.Chainer.DataCollection
{
	/// <summary>
	///     Holds information about the finished state of a collector control.
	/// </summary>
	public class FinishedEventArgs : EventArgs
	{
		#region Properties

		/// <summary>
		///     Gets a value indicating if we should go forwards or backwards.
		/// </summary>
		/// <value>A <see cref="WorkflowDirection"/> constant.</value>
		public WorkflowDirection Direction { get; } = WorkflowDirection.Forwards;

        /// <summary>
        ///     Gets the result of a collector control's asynchronous task or tasks.
        /// </summary>
        public TaskResult Result { get; } = new TaskResult(TaskResultTypes.Error, false);

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FinishedEventArgs"/> class
        /// with default values.
        /// </summary>
        public FinishedEventArgs()
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="FinishedEventArgs"/> class.
		/// </summary>
		/// <param name="directionToGo">A value indicating if we should go forwards
		///     or backwards.</param>
		public FinishedEventArgs(WorkflowDirection directionToGo)
		{
			// Only Direction is set, so Result keeps its default Error outcome and this overload
			// never reports success.
			this.Direction = directionToGo;
		}

        /// <summary>
        ///     Initializes a new instance of the <see cref="FinishedEventArgs"/> class,
        ///     where the outcome of an asynchronous task is provided.
        /// </summary>
        /// <param name="outcome">The result of the collector control's task or tasks.</param>
        /// <exception cref="ArgumentNullException">A null <paramref name="outcome"/> argument was supplied.</exception>
        public FinishedEventArgs(TaskResult outcome)
        {
            // Direction stays Forwards. A null outcome throws instead of silently keeping the
            // default Error result.
            this.Result = outcome ?? throw new System.ArgumentNullException(nameof(outcome));
        }
		#endregion

		#region Methods

		#region Public Methods

        /// <summary>
        ///     Returns a string representation of a <see cref="FinishedEventArgs"/> instance.
        /// </summary>
        /// <returns>A string containing the full type name, the outcome and direction.</returns>
		public override string ToString()
		{
			// This gives three parts: the full type name, then "Next direction: Forwards", then
			// "Result:" with Result's own text on the following line.
			string s = string.Format("{0}\r\n" +
									"Next direction: {1}\r\n" +
									"Result:\r\n{2}",
				GetType().FullName,
				Direction,
				Result);
			// Trim drops trailing line breaks or spaces that Result's text may end with.
			return s.Trim();
		}

        #endregion

        #endregion
    }
}
