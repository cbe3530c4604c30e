/*
 * Persists sorting choices as three settings in a SettingsGroup: the current sort option, the last
 * selected sort option, and whether sorting is ascending. Each property reads through GetSetting
 * with a fallback value and writes through the typed setting's Value, so the stored keys are the
 * three string constants.
 */
using Garletor.Core.Settings;
using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Settings
{
	public class WonderlandSettings : SettingsGroup
	{
		private const string SelectedSortingOption_Setting = "SelectedSortingOption";
		private const string LastSelectedSortingOption_Setting = "LastSelectedSortingOption";
		private const string IsAscendingSorting_Setting = "IsAscendingSorting";

		// SortingOptions is Enum, default is CreationDate
		public SortingOptions SelectedSortingOption
		{
			get => (SortingOptions)GetSetting(SelectedSortingOption_Setting, SortingOptions.CreationDate);
			set => GetSetting<SortingOptions>(SelectedSortingOption_Setting).Value = value;
		}

		/// <summary>
		/// Stored under its own key, separate from SelectedSortingOption, with the same
		/// CreationDate fallback.
		/// </summary>
		public SortingOptions LastSelectedSortingOption
		{
			get => (SortingOptions)GetSetting(LastSelectedSortingOption_Setting, SortingOptions.CreationDate);
			set => GetSetting<SortingOptions>(LastSelectedSortingOption_Setting).Value = value;
		}

		// Bool can be either "True" or "False", default is "False"
		public bool IsAscendingSorting
		{
			get => (bool)GetSetting(IsAscendingSorting_Setting, false);
			set => GetSetting<bool>(IsAscendingSorting_Setting).Value = value;
		}
	}
}
