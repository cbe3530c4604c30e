// Stand-in for the segment comparison library: compares two versions of a segment word by word (longest common
// subsequence of words, spaces, punctuation and tags) and returns the runs that stayed, went and came.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SegmentComparer.Structure;

namespace SegmentComparer
{
    public class Comparer
    {
        private static readonly Regex Token = new Regex(@"\w+|\s+|[^\w\s]", RegexOptions.Compiled);

        /// <summary>
        /// Tags take part only when <paramref name="includeTags"/> is set; otherwise both versions are compared
        /// without them. The last three arguments are accepted and not used by the stand-in.
        /// </summary>
        public ComparisonResult CompareSegment(string segmentId, List<Section> original, List<Section> updated,
            bool includeTags, int arg5, bool arg6, int arg7)
        {
            var a = Tokens(original, includeTags);
            var b = Tokens(updated, includeTags);

            // lcs[i, j]: length of the longest common subsequence of a[i..] and b[j..].
            var lcs = new int[a.Count + 1, b.Count + 1];
            for (int i = a.Count - 1; i >= 0; i--)
            {
                for (int j = b.Count - 1; j >= 0; j--)
                {
                    lcs[i, j] = Same(a[i], b[j]) ? lcs[i + 1, j + 1] + 1 : System.Math.Max(lcs[i + 1, j], lcs[i, j + 1]);
                }
            }

            var result = new ComparisonResult { SegmentId = segmentId };
            int x = 0, y = 0;
            while (x < a.Count || y < b.Count)
            {
                if (x < a.Count && y < b.Count && Same(a[x], b[y]))
                {
                    Append(result, ComparisonUnit.ComparisonType.Unchanged, b[y]);
                    x++;
                    y++;
                }
                else if (y == b.Count || (x < a.Count && lcs[x + 1, y] >= lcs[x, y + 1]))
                {
                    Append(result, ComparisonUnit.ComparisonType.Deleted, a[x++]);
                }
                else
                {
                    Append(result, ComparisonUnit.ComparisonType.Inserted, b[y++]);
                }
            }
            return result;
        }

        private static List<Section> Tokens(IEnumerable<Section> sections, bool includeTags)
        {
            var tokens = new List<Section>();
            foreach (var section in sections ?? Enumerable.Empty<Section>())
            {
                if (section is Text text)
                {
                    tokens.AddRange(Token.Matches(text.Value ?? string.Empty).Cast<Match>().Select(m => (Section)new Text { Value = m.Value }));
                }
                else if (section is Tag && includeTags)
                {
                    tokens.Add(section);
                }
            }
            return tokens;
        }

        private static bool Same(Section a, Section b)
        {
            if (a is Text ta && b is Text tb) return ta.Value == tb.Value;
            if (a is Tag ga && b is Tag gb) return ga.Type == gb.Type && ga.Text == gb.Text;
            return false;
        }

        /// <summary>Adds the token to the last unit when it is of the same kind, joining adjacent texts.</summary>
        private static void Append(ComparisonResult result, ComparisonUnit.ComparisonType type, Section token)
        {
            var unit = result.ComparisonUnits.LastOrDefault();
            if (unit == null || unit.Type != type)
            {
                unit = new ComparisonUnit { Type = type };
                result.ComparisonUnits.Add(unit);
            }

            if (token is Text text && unit.Sections.LastOrDefault() is Text last)
            {
                last.Value += text.Value;
            }
            else
            {
                unit.Sections.Add(token is Text t ? new Text { Value = t.Value } : token);
            }
        }
    }
}
