/*
 * Stores the dock manager's serialized layout as one string setting in a SettingsGroup, and
 * supplies a built-in XML default layout through the GetDefaultValue override. Callers read or
 * replace the saved layout through Layout, and fetch the built-in default through
 * GetLayoutDefaultValue.
 */
using Garletor.Core.Settings;

namespace MideLix.ProjectManagement.UI.Settings
{
	public class ManagerViewLayoutSettings : SettingsGroup
	{
		private const string Layout_Setting = "Layout";
		/// <summary>
		/// The default layout docks the projects list on the left with an extent of 350 and leaves
		/// an empty details tab group with no selected tab.
		/// </summary>
		private const string Default_Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<xamDockManager version=""23.2.20232.94"">
  <contentPanes>
    <contentPane name=""ProjectsListContentPane"" location=""DockedLeft"" />
  </contentPanes>
  <panes>
    <splitPane name=""projectListSplitPane"" splitterOrientation=""Vertical"" location=""DockedLeft"" extent=""350"">
      <contentPane name=""ProjectsListContentPane"" />
    </splitPane>
  </panes>
  <documents splitterOrientation=""Vertical"">
    <splitPane name=""projectSplitPane"" splitterOrientation=""Vertical"">
      <tabGroup name=""ProjectDetailsTabPane"" selectedIndex=""-1"" />
    </splitPane>
  </documents>
</xamDockManager>";

		/// <summary>
		/// Serialized string for the layout.
		/// </summary>
		public string Layout
		{
			get => (string)GetSetting<string>(Layout_Setting, string.Empty);
			set => GetSetting<string>(Layout_Setting).Value = value;
		}

		public string GetLayoutDefaultValue()
		{
			return GetDefaultValue(Layout_Setting) as string;
		}

		protected override object GetDefaultValue(string settingId)
		{
			if (settingId == Layout_Setting)
			{
				return Default_Layout;
			}

			return null;
		}
	}
}
