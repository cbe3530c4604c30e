namespace Drarovex.Chainer
{
	/// <summary>
	/// Describes the interface of any Workflow step that must be displayed in the UI.
	/// </summary>
	public interface IStep
	{
		/// <summary>
		/// The Description of a step shows on the workflow UI
		/// </summary>
		string Description
		{
			get;
		}

		/// <summary>
		/// Checks whether the Step is Transparent (ShowInProgress==false), or isn't.
		/// </summary>
		bool ShowInProgress
		{
			get;
		}
	}
}
