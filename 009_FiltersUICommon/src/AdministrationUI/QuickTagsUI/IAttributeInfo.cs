/*
 * Read-only description of an attribute: name, allowed values, data type and whether it is
 * required.
 */
using System;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	public interface IAttributeInfo
	{
		string Name { get; }

		string[] ValidValues { get; }

		Type DataType { get; }

		bool Required { get; }
	}
}
