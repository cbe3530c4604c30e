/*
 * String-keyed store of arbitrary object values with a membership test.
 */
namespace Drarovex.Chainer.Customisation
{
	public interface SymbolTable
	{
		object this[System.String key]
		{
			get;
			set;
		}
		bool ContainsKey(System.String key);
	}
}
