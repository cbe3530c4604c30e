namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	/// <summary>
	/// One attribute of a quick tag element, e.g. face="Verdana".
	/// </summary>
	public class QuickTagAttributeData
	{
		public QuickTagAttributeData(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; }

		public string Value { get; }
	}
}
