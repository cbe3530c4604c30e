using System;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.Common.Processors.Logic
{
	/// <summary>
	/// Checks a regex match rule before it is stored: a placeholder needs a valid expression, a tag
	/// pair a valid start and end expression.
	/// </summary>
	public static class MatchRuleValidator
	{
		/// <summary>
		/// Returns the message for the first problem found, or null when the rule is valid.
		/// </summary>
		public static string Validate(MatchRule rule)
		{
			var isTagPair = rule.TagType == MatchRule.TagTypeOption.TagPair;
			var error = ValidateExpression(rule.StartTagRegexValue, isTagPair ? StringResources.MatchRule_StartTag : StringResources.MatchRule_Placeholder);
			if (error == null && isTagPair)
			{
				error = ValidateExpression(rule.EndTagRegexValue, StringResources.MatchRule_EndTag);
			}
			return error;
		}

		private static string ValidateExpression(string expression, string name)
		{
			if (string.IsNullOrEmpty(expression))
			{
				return string.Format(StringResources.MatchRule_Error_Empty, name);
			}

			try
			{
				// Compiling is enough to find a syntax error; the pattern is not run.
				new Regex(expression);
				return null;
			}
			catch (ArgumentException e)
			{
				return string.Format(StringResources.MatchRule_Error_Invalid, name, e.Message);
			}
		}
	}
}
