using System.Text.RegularExpressions;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// Provider-agnostic formatting cleanup for raw model text. Models frequently
    /// wrap JSON answers in markdown code fences (```json ... ```) even when the
    /// request contract is a bare-JSON object; the default text provider then
    /// shipped those unparsable strings into downstream feature services.
    /// </summary>
    public static class ResponseText
    {
        // "```", an optional language tag, optional whitespace, a newline, then
        // the body and a closing fence at end of text. Anchored on first content
        // and last content so inline code or prose-embedded fences are untouched.
        private static readonly Regex Fence = new Regex(
            @"^\s*```[a-zA-Z0-9_-]*\s*\n(?<body>[\s\S]*?)\n```\s*$",
            RegexOptions.Compiled);

        /// <summary>
        /// Returns the inner body when the whole (trimmed) text is exactly one
        /// markdown code fence; otherwise returns the input unchanged.
        /// </summary>
        public static string StripCodeFences(string? text)
        {
            // Null and empty input come back as they are.
            if (string.IsNullOrEmpty(text)) return text!;

            // Fence: The lazy body with a required "\n```" before end of text means only one fence
            // wrapping the whole text is removed. Text that is not fenced, or a fence that is not
            // closed, is returned unchanged.
            var match = Fence.Match(text);
            // Returns the body without its first and last newline. For example "```json\n{}\n```"
            // becomes "{}".
            return match.Success ? match.Groups["body"].Value : text;
        }
    }
}
