// Stand-in for the studio platform's language (a culture, or none).
using System;
using System.Globalization;

namespace Garletor.Core.Globalization
{
    /// <summary>
    /// Wraps an optional culture; equality compares culture names ignoring case, so two languages
    /// without a culture are equal.
    /// </summary>
    public class Language : IEquatable<Language>
    {
        public Language()
        {
        }

        public Language(string isoAbbreviation)
        {
            CultureInfo = CultureInfo.GetCultureInfo(isoAbbreviation);
        }

        public CultureInfo CultureInfo { get; }

        public bool IsValid => CultureInfo != null;

        public string IsoAbbreviation => CultureInfo?.Name ?? string.Empty;

        public string DisplayName => CultureInfo?.DisplayName ?? string.Empty;

        public bool Equals(Language other) => other != null && IsoAbbreviation.Equals(other.IsoAbbreviation, StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => Equals(obj as Language);

        public override int GetHashCode() => IsoAbbreviation.ToLowerInvariant().GetHashCode();

        public override string ToString() => IsoAbbreviation;
    }
}
