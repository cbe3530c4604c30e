/*
 * Backwards has value zero, so an unset WorkflowDirection defaults to Backwards.
 */
namespace Drarovex.Chainer
{
	public enum WorkflowDirection
	{
		Backwards,
		Forwards,
	}
}
