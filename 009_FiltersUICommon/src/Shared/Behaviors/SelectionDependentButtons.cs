using System.Windows.Forms;

namespace Filters.UI.Common.Shared.Behaviors
{
	/// <summary>
	/// Keeps buttons that act on the selected rows of a list (edit, remove) enabled only while the
	/// list is enabled and has a selection.
	/// </summary>
	public static class SelectionDependentButtons
	{
		public static void Attach(ListView listView, params Button[] buttons)
		{
			void Update()
			{
				foreach (var button in buttons)
				{
					button.Enabled = listView.Enabled && listView.SelectedIndices.Count > 0;
				}
			}

			listView.SelectedIndexChanged += (sender, e) => Update();
			listView.EnabledChanged += (sender, e) => Update();
			Update();
		}
	}
}
