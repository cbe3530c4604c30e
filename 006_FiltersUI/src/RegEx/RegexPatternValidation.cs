/*
 * Two static checks on regex pattern text.
 */
using System.Text.RegularExpressions;

namespace Filters.UI.RegEx
{
	internal static class RegexPatternValidation
	{
		public static bool ValidateAbsenceOfLineBreakCharacter(string text)
		{
			// Matches n or r after an odd run of backslashes: \n fails the check, while \\n
			// passes.
			Match mt = Regex.Match(text, @"([^\\]|^)\\(\\\\)*(n|r)");
			
			return (!(mt.Success));
		}

		public static bool ValidateRegex(string pattern)
		{
			// An invalid pattern makes this constructor throw ArgumentException to the caller, so
			// the method returns true only when the pattern is accepted.
			Regex myRegex = new Regex(pattern);

			return true;
		}
	}
}
