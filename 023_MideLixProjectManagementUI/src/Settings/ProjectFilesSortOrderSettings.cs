/*
 * Keeps the project files list's sort column and sort direction as two settings in a
 * SettingsGroup. Each getter passes its fallback value to GetSetting, Ascending for the direction
 * and "Name" for the column, and each setter writes through the typed setting's Value.
 */
using Garletor.Core.Settings;
using System.ComponentModel;

namespace MideLix.ProjectManagement.UI.Settings
{
	public class ProjectFilesSortOrderSettings : SettingsGroup
	{
		private const string SortingDirectionOption_Setting = "SortingDirectionOption";
		private const string ColumnNameOption_Setting = "ColumnNameOption";

		// ListSortDirection can be either "Ascending" or "Descending", default is "Ascending"
		public ListSortDirection SortingDirectionOption
		{
			get => (ListSortDirection)GetSetting(SortingDirectionOption_Setting, ListSortDirection.Ascending);
			set => GetSetting<ListSortDirection>(SortingDirectionOption_Setting).Value = value;
		}

		// Default is "Name"
		public string ColumnNameOption
		{
			get => (string)GetSetting(ColumnNameOption_Setting, "Name");
			set => GetSetting<string>(ColumnNameOption_Setting).Value = value;
		}
	}
}
