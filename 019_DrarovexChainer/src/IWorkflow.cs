/*
 * Exposes a workflow's state: total and shown step counts and positions, abort flag and result.
 */
using Drarovex.Common;

namespace Drarovex.Chainer
{
	public interface IWorkflow
	{
		bool UserAborted
		{
			get;
		}

		TaskResult Result
		{
			get;
		}

		int NumberOfSteps
		{
			get;
		}

		int StepNumber
		{
			get;
		}

		int NumberOfShownSteps
		{
			get;
		}

		int ShownStepNumber
		{
			get;
		}
	}
}
