/*
 * Rebuilds a markup Segment from a comparison result, turning each unit's sections into text, tags
 * and revision containers. A stack tracks nesting with the segment at the bottom. Revision
 * containers, tag pairs and locked containers are pushed when opened and popped when closed or
 * when their revision ends. Text is buffered and flushed through
 * TextAnnotationUtils.TryAddTextMarkup before each tag and at the end of each unit. The
 * termbaseIndex counter is threaded through every flush of one call.
 */
using DorneRix.Drarovex.Terminology.API.Model;
using DorneRix.Provider.Model;
using DorneRix.Provider.Utils;
using MideLix.BcmLite;
using SegmentComparer.Structure;
using System.Collections.Generic;
using System.Linq;

namespace DorneRix.Provider.Services
{
    public class LiteSegmentProcessorService
    {
        /// <summary>
        /// Passed by ref to every TryAddTextMarkup call, so its value carries across sections and
        /// units within one ProcessSegment call.
        /// </summary>
        private int termbaseIndex = 0;
        public Segment ProcessSegment(
            ComparisonResult comparisonResult,
            string segmentNumber,
            List<TermEntry> termEntries,
            List<LiteTagMapping> tagMappings)
        {
            // Reset to 1 on each call, so the counter restarts for every segment processed by this
            // instance.
            termbaseIndex = 1;
            // comparisonResult must be non-null. GetComparisonResult returns null for null inputs,
            // and reading ComparisonUnits from that throws.
            return CreateSegment(comparisonResult.ComparisonUnits, segmentNumber, termEntries, tagMappings);
        }

        private Segment CreateSegment(
            IEnumerable<ComparisonUnit> comparisonUnits,
            string segmentNumber,
            List<TermEntry> termEntries,
            List<LiteTagMapping> tagMappings)
        {
            var resultSegment = new Segment(segmentNumber);
            var containers = new Stack<MarkupDataContainer>();
            // Numbers placeholders and tag pairs in order of appearance across all units, starting
            // at 1. A tag pair followed by a placeholder get 1 and 2.
            int index = 1;
            containers.Push(resultSegment);
            foreach (var comparisonUnit in comparisonUnits)
            {
                var currentContainer = containers.Count > 0 ? containers.Peek() : resultSegment;

                switch (comparisonUnit.Type)
                {
                    case ComparisonUnit.ComparisonType.Unchanged:
                        // An unchanged unit closes an open revision, with any tag pair or locked
                        // content opened inside it. Its content then goes to the parent instead.
                        while (RevisionUtils.ContainerIsInRevision(currentContainer))
                        {
                            containers.Pop();
                            currentContainer = containers.Count > 0 ? containers.Peek() : resultSegment;
                        }
                        IterateSections(comparisonUnit.Sections, containers, ref currentContainer, termEntries, ref index, tagMappings);
                        break;
                    // Deleted and Inserted units reuse the open revision when its type matches, so
                    // consecutive deletions accumulate in one RevisionContainer.
                    case ComparisonUnit.ComparisonType.Deleted:
                        currentContainer = EnsureRevisionContainer(resultSegment, containers, currentContainer, RevisionType.Delete);
                        IterateSections(comparisonUnit.Sections, containers, ref currentContainer, termEntries, ref index, tagMappings);
                        break;
                    case ComparisonUnit.ComparisonType.Inserted:
                        currentContainer = EnsureRevisionContainer(resultSegment, containers, currentContainer, RevisionType.Insert);
                        IterateSections(comparisonUnit.Sections, containers, ref currentContainer, termEntries, ref index, tagMappings);
                        break;
                }
            }
            return resultSegment;
        }
        /// <summary>
        /// Stack enumeration runs top to bottom, so First() finds the innermost revision. When it
        /// already has the expected type, the current container is returned unchanged. Otherwise,
        /// for example a Deleted unit followed by an Inserted one, the delete revision and anything
        /// opened inside it are popped. A new insert revision is then added as a sibling under the
        /// container below.
        /// </summary>
        private MarkupDataContainer EnsureRevisionContainer(Segment result, Stack<MarkupDataContainer> containers, MarkupDataContainer current, RevisionType expectedType)
        {
            bool needNewContainer = false;
            if (RevisionUtils.ContainerIsInRevision(current))
            {
                if (containers.OfType<RevisionContainer>().First().RevisionType != expectedType)
                    needNewContainer = true;
            }
            else
            {
                needNewContainer = true;
            }
            if (needNewContainer)
            {
                // Every container that is in revision is popped before the new revision is added
                // to the container below them.
                while (RevisionUtils.ContainerIsInRevision(containers.Peek()))
                    containers.Pop();
                current = containers.Count > 0 ? containers.Peek() : result;
                var revisionContainer = new RevisionContainer { RevisionType = expectedType };
                // The new revision is attached to its parent before it is pushed, so the tree
                // keeps document order.
                current.Add(revisionContainer);
                containers.Push(revisionContainer);
                current = containers.Peek();
            }
            return current;
        }
        /// <summary>
        /// current is passed by ref so that containers opened or closed here become the starting
        /// container of the next unit. A tag pair opened in one unit stays open into later units
        /// until its closing tag or the end of its revision.
        /// </summary>
        private void IterateSections(
            List<Section> sections,
            Stack<MarkupDataContainer> containers,
            ref MarkupDataContainer current,
            List<TermEntry> termEntries,
            ref int index,
            List<LiteTagMapping> tagMappings)
        {
            string s = string.Empty;

            foreach (var section in sections)
            {
                if (section is Text segmentText)
                {
                    // Adjacent text sections are concatenated so that one markup call covers the
                    // whole run.
                    s += segmentText.Value;
                }
                else if (section is Tag tag)
                {
                    // Flushing before the tag keeps preceding text ahead of the tag in the
                    // container.
                    TextAnnotationUtils.TryAddTextMarkup(current, s, ref termbaseIndex, termEntries);
                    s = string.Empty;
                    // Dispatch is by Name prefix. A tag matching none of the three prefixes only
                    // flushes the buffered text.
                    if (tag.Name.StartsWith("Placeholder"))
                    {
                        current.Add(LiteTagFactory.CreatePlaceholderTag(tag.Name, index, tagMappings));
                        index++;
                    }
                    else if (tag.Name.StartsWith("TagPair"))
                    {
                        if (tag.Type == global::SegmentComparer.Structure.Tag.TagType.Opening)
                        {
                            var tagPair = LiteTagFactory.CreateTagPair(tag.Name, index, tagMappings);
                            index++;
                            current.Add(tagPair);
                            containers.Push(tagPair);
                            current = containers.Peek();
                        }
                        else if (tag.Type == global::SegmentComparer.Structure.Tag.TagType.Closing)
                        {
                            // A closing tag pops only when the top is a TagPair. If an Unchanged
                            // unit already popped the pair with its revision, the closing tag is
                            // ignored.
                            if (current is TagPair)
                            {
                                containers.Pop();
                                current = containers.Count > 0 ? containers.Peek() : current;
                            }
                        }
                    }
                    else if (tag.Name.StartsWith("Locked"))
                    {
                        if (tag.Type == global::SegmentComparer.Structure.Tag.TagType.Opening)
                        {
                            var lockedContainer = new LockedContentContainer();
                            // A locked opening consumes a number although the container does not
                            // use it. Locked content followed by a placeholder gives the
                            // placeholder 2, not 1.
                            index++;
                            current.Add(lockedContainer);
                            containers.Push(lockedContainer);
                            current = containers.Peek();
                        }
                        else if (tag.Type == global::SegmentComparer.Structure.Tag.TagType.Closing)
                        {
                            if (current is LockedContentContainer)
                            {
                                containers.Pop();
                                current = containers.Count > 0 ? containers.Peek() : current;
                            }
                        }
                    }
                }
            }
            // Text after the last tag goes into whichever container is current once all sections
            // are handled.
            TextAnnotationUtils.TryAddTextMarkup(current, s, ref termbaseIndex, termEntries);
        }
    }
}
