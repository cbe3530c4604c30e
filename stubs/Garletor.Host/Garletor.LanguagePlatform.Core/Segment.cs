// Stand-in for the language platform's segment: a culture and its elements (texts and tags).
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.Core
{
    public class Segment
    {
        public Segment(CultureCode culture)
        {
            Culture = culture;
        }

        public CultureCode Culture { get; set; }

        public List<SegmentElement> Elements { get; } = new List<SegmentElement>();

        public void Add(SegmentElement element)
        {
            Elements.Add(element);
        }

        /// <summary>A deep copy: the elements are copied too.</summary>
        public Segment Duplicate()
        {
            var copy = new Segment(Culture);
            foreach (var element in Elements)
            {
                copy.Add(element.Duplicate());
            }
            return copy;
        }

        /// <summary>The elements in order: texts as they are, tags in their bracketed form.</summary>
        public override string ToString() => string.Concat(Elements);
    }
}
