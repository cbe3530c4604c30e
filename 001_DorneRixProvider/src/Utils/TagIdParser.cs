using System.Text.RegularExpressions;

namespace DorneRix.Provider.Utils;

public static class TagIdParser
{
    /// <summary>
    /// Accepts double or single quotes, any letter case, and spaces around "=". The \b stops names
    /// such as "xid" from matching.
    /// </summary>
    private static readonly Regex IdAttributeRegex = new(
        @"\bid\s*=\s*(?:""(?<value>[^""]*)""|'(?<value>[^']*)')",
        RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);

    /// <summary>
    /// Extracts the value of the <c>id</c> attribute from an GARLETOR placeholder XML payload.
    /// Returns <c>null</c> when no id attribute is present.
    /// </summary>
    public static string GetId(string tag)
    {
        if (string.IsNullOrEmpty(tag))
        {
            return null;
        }

        var match = IdAttributeRegex.Match(tag);
        // An empty id attribute gives an empty string rather than null, so TryGetId still reports
        // it as found.
        return match.Success ? match.Groups["value"].Value : null;
    }

    public static bool TryGetId(string tag, out string id)
    {
        id = GetId(tag);
        return id != null;
    }
}
