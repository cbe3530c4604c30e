/*
 * Splits text into words on a fixed set of space, tab and line-break characters after trimming the
 * ends, and drops the empty pieces that runs of separators leave.
 */
using System.Collections.Generic;
using System.Linq;

namespace MideLix.TellMe.UI.Search.Implementation
{
    internal static class StringExtensions
    {
        // http://www.fileformat.info/info/unicode/category/Zs/list.htm
        private const char Space = ' ';
        private const char IdeographicSpace = '\u3000';
        private const char HorizontalTab = '\u0009';
        private const char LineFeed = '\u000A';
        private const char VerticalTab = '\u000B';
        private const char FormFeed = '\u000D';
        private const char NoBreakSpace = '\u00A0';
        private const char NextLine = '\u0085';

        public static IList<string> SplitByWhiteSpace(this string text)
        {
            text = text.Trim();

            var massage =
                text.Split(
                    new[] {Space, IdeographicSpace, HorizontalTab, LineFeed, VerticalTab, FormFeed, NoBreakSpace,
                        NextLine}).ToList();
            // Adjacent separators yield empty strings, so "a  b" would give ["a", "", "b"] without
            // this step; the returned list holds no empty word.
            massage.RemoveAll(string.IsNullOrEmpty);

            return massage;
        }
    }
}
