/*
 * Converts two sequences of model elements into the comparer library's section lists and runs one
 * segment comparison between them. Plain text and generic placeholders become Text sections. Tag
 * pairs, placeholders and locked markers become Tag sections whose Name is the mapping id and
 * whose Text is a bracketed form of it. The resulting ComparisonUnits are what
 * LiteSegmentProcessorService walks to rebuild a marked-up segment.
 */
using DorneRix.Provider.Model;
using DorneRix.Provider.Utils;
using SegmentComparer;
using SegmentComparer.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorneRix.Provider.Services
{
    public class LiteSegmentComparerService
    {
        /// <summary>
        /// One Comparer is created per service instance and reused for every comparison it runs.
        /// </summary>
        private readonly Comparer _comparer;

        public LiteSegmentComparerService()
        {
            _comparer = new Comparer();
        }
        public ComparisonResult GetComparisonResult(
            IEnumerable<Element> originalElements,
            IEnumerable<Element> updatedElements,
            bool includeTags)
        {
            // Either input being null ends the call with a null result and no comparison; callers
            // must check for it.
            if (originalElements == null)
            {
                return null;
            }
            if (updatedElements == null)
            {
                return null;
            }
            var originalSection = GetSegmentSections(originalElements);
            var updatedSection = GetSegmentSections(updatedElements);

            // includeTags is passed straight through, and the other arguments are fixed literals.
            var result = _comparer.CompareSegment("0", originalSection, updatedSection, includeTags, 3, true, 0);
            return result;
        }

        /// <summary>
        /// Output order follows input order. An element of any type not matched below adds no
        /// section, so it is invisible to the comparison.
        /// </summary>
        private List<Section> GetSegmentSections(IEnumerable<Element> elements)
        {
            var sections = new List<Section>();
            foreach (var element in elements)
            {
                if (element is ElementText textElement)
                {
                    sections.Add(new Text() { Value = textElement.Text });
                }
                else if (element is ElementTagPair tagPairElement)
                {
                    string tagName = "TagPair";

                    Tag.TagType tagType;
                    if (tagPairElement.Type == Element.TagType.TagOpen)
                    {
                        tagType = Tag.TagType.Opening;

                        // Text carries the tag mapping id in brackets, so mapping id TagPair5 gives
                        // "<TagPair5>" for the opening tag and "</TagPair5>" for the closing one; Name is
                        // the mapping id, by which the processor finds the tag again.
                        tagName = $"<{tagPairElement.TagMappingId}>";
                    }
                    else
                    {
                        tagType = Tag.TagType.Closing;

                        tagName = $"</{tagPairElement.TagMappingId}>";
                    }

                    // Name carries the mapping id because the processor dispatches on its prefix
                    // ("TagPair", "Placeholder", "Locked"). Ids without one of those prefixes are
                    // not rebuilt as tags.
                    sections.Add(new Tag()
                    {
                        Id = tagPairElement.TagId,
                        Name = tagPairElement.TagMappingId,
                        Type = tagType,
                        Text = $"{tagName}",

                    });
                }
                else if (element is ElementPlaceholder placeholderElement)
                {
                    // Self-closing form: mapping id Placeholder2 gives "<Placeholder2/>".
                    string tagName = $"<{placeholderElement.TagMappingId}/>";
                    sections.Add(new Tag()
                    {
                        Id = placeholderElement.TagId,
                        Name = placeholderElement.TagMappingId,
                        Text = $"{tagName}",
                        Type = Tag.TagType.Single,
                    });
                }
                else if (element is ElementGenericPlaceholder genericPlaceholderElement)
                {
                    // A generic placeholder is compared as ordinary text through its
                    // TextEquivalent, so it merges with neighbouring text and comes back as text
                    // rather than as a tag.
                    sections.Add(new Text() { Value = genericPlaceholderElement.TextEquivalent });
                }
                else if (element is ElementLocked lockedElement)
                {
                    // Every locked marker shares Id and Name "Locked". Only the Opening or Closing
                    // type tells a start from an end.
                    sections.Add(new Tag()
                    {
                        Id = "Locked",
                        Name = "Locked",
                        Text = lockedElement.Type == Element.TagType.TagOpen ? "<Locked>" : "</Locked>",
                        Type = lockedElement.Type == Element.TagType.TagOpen ? Tag.TagType.Opening : Tag.TagType.Closing,

                    });
                }
            }
            return sections;
        }
    }
}
