// Stand-in for the common library's TokenString: text whose [Key] tokens expand from the data store and whose
// %NAME% tokens expand from the environment.
using System;
using System.Text.RegularExpressions;

namespace Drarovex.Common
{
    public class TokenString
    {
        private static readonly Regex Token = new Regex(@"\[([^\[\]]+)\]");
        private readonly string text;

        public TokenString(string text)
        {
            this.text = text ?? throw new ArgumentNullException(nameof(text));
        }

        /// <summary>
        /// Looks a [Key] up in the data store; null leaves the token as written. The chainer sets it when it loads a suite.
        /// </summary>
        public static Func<string, object> Lookup { get; set; }

        public bool IsEmpty => text.Length == 0;

        public bool IsBlank => text.Trim().Length == 0;

        public string Expand()
        {
            var expanded = Token.Replace(text, m => Lookup?.Invoke(m.Groups[1].Value)?.ToString() ?? m.Value);
            return Environment.ExpandEnvironmentVariables(expanded);
        }

        public override string ToString() => text;
    }
}
