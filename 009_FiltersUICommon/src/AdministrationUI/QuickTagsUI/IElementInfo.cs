/*
 * Read-only description of an element, its valid attributes and whether it is standalone.
 */
namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	public interface IElementInfo
	{
		string Name { get; }

		IAttributeInfo[] ValidAttributes { get; }

		bool IsStandalone { get; }
	}
}
