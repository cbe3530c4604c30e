/*
 * Appends text to a markup container and wraps each occurrence of a known term in a numbered
 * terminology annotation container. Text is merged into a trailing TextMarkup when one exists;
 * otherwise it is split around term matches. The index counter is passed by ref and advances once
 * per annotation, so numbering continues across calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DorneRix.Drarovex.Terminology.API.Model;
using MideLix.BcmLite;
using MideLix.BcmLite.Annotations;

namespace DorneRix.Provider.Utils;

public static class TextAnnotationUtils
{
    public static void TryAddTextMarkup(MarkupDataContainer container, string text, ref int index, List<TermEntry> termEntries)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        // Text appended to the last text node this way does not go through term detection.
        if (container.Children.Count > 0 && container.Children.LastOrDefault() is TextMarkup lastMarkup)
        {
            lastMarkup.Text += text;
        }
        else
        {
            AddTerminology(text, ref index, container, termEntries);
        }
    }

    public static void AddTerminology(string text, ref int index, MarkupDataContainer container, List<TermEntry> termEntries)
    {
        // Terms are deduplicated without regard to case, so "API" and "api" are searched only
        // once.
        var termTexts = termEntries
            .Where(te => te.Terms != null)
            .SelectMany(te => te.Terms)
            .Select(t => t.Text)
            .Distinct(System.StringComparer.CurrentCultureIgnoreCase)
            .ToList();

        var matches = new List<(int Index, int Length, string Value)>();

        foreach (var term in termTexts)
        {
            var pattern = Regex.Escape(term);
            foreach (Match m in Regex.Matches(text, pattern, RegexOptions.IgnoreCase))
            {
                matches.Add((m.Index, m.Length, m.Value));
            }
        }

        var candidates = new List<(int Index, int Length, string Value)>();
        // Matches are sorted earliest first, and longest first when they start at the same
        // position; overlapping matches are then dropped. For the text "data base" with the terms
        // "data" and "data base", both start at 0, the 9-character match wins, coveredEnd becomes
        // 8, and "data" is skipped.
        matches = matches.OrderBy(m => m.Index).ThenByDescending(m => m.Length).ToList();
        var coveredEnd = -1;
        foreach (var m in matches)
        {
            if (m.Index <= coveredEnd)
            {
                continue;
            }
            candidates.Add(m);
            coveredEnd = m.Index + m.Length - 1;
        }

        var position = 0;
        foreach (var (mIndex, length, value) in candidates)
        {
            if (mIndex > position)
            {
                var preText = text.Substring(position, mIndex - position);
                container.Add(new TextMarkup { Text = preText });
            }

            var matchText = text.Substring(mIndex, length);
            var annotation = new TerminologyAnnotationContainer(index);
            index++;
            annotation.Add(new TextMarkup { Text = matchText });
            container.Add(annotation);

            position = mIndex + length;
        }

        // Text after the last match, or the whole text when no term matched, goes into a single
        // plain TextMarkup.
        if (position < text.Length)
        {
            var postText = text.Substring(position);
            container.Add(new TextMarkup { Text = postText });
        }
    }
}
