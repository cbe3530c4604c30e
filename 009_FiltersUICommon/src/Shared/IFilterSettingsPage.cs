/*
 * Read-only identity for a filter settings page: id, name and help topic strings.
 */
namespace Filters.UI.Common.Shared
{
	public interface IFilterSettingsPage
	{
		string Id { get; }
		string Name { get; }
		string HelpTopic { get; }
	}
}
