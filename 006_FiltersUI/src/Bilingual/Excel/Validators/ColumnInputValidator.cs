using System.Text.RegularExpressions;

namespace Filters.UI.Bilingual.Excel.Validators
{
	/// <summary>
	/// Checks a worksheet column given by its letters (upper case): one to three letters, up to
	/// the last column of a worksheet, XFD.
	/// </summary>
	public class ColumnInputValidator
	{
		private const int LastColumnNumber = 16384;

		public bool IsColumnValid(string column)
		{
			if (column == null || !Regex.IsMatch(column, "^[A-Z]{1,3}$"))
			{
				return false;
			}

			var number = 0;
			foreach (var letter in column)
			{
				number = number * 26 + (letter - 'A' + 1);
			}
			return number <= LastColumnNumber;
		}
	}
}
