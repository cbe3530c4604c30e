/*
 * Uses one shared LiteSegmentVisitor to capture element lists and tag mappings from pairs of
 * segments and exposes them through properties. Each VisitSegment call is followed by reads of the
 * visitor's Elements and TagMappings, so the order of visits and reads decides which segment each
 * field describes.
 */
using DorneRix.Provider.Model;
using MideLix.BcmLite;
using System.Collections.Generic;
using System.Linq;

namespace DorneRix.Provider.Services
{
    public class LiteSegmentStateBuilder
    {
        private readonly LiteSegmentVisitor _segmentVisitor;
        private List<LiteTagMapping> _tagMappings;
        private List<Element> _originalElements = new List<Element>();
        private List<Element> _updatedElements = new List<Element>();


        public LiteSegmentStateBuilder(LiteSegmentVisitor segmentVisitor)
        {
            _segmentVisitor = segmentVisitor;
            _tagMappings = new List<LiteTagMapping>();
        }

        public List<LiteTagMapping> TagMappings => _tagMappings;
        public List<Element> OriginalElements => _originalElements;
        public List<Element> UpdatedElements => _updatedElements;


        /// <summary>
        /// Tag mappings are taken from the original segment only. The updated segment's mappings
        /// are not kept.
        /// </summary>
        public void BuildSegmentState(Segment originalSegment, Segment updatedSegment)
        {
            _segmentVisitor.VisitSegment(originalSegment);
            _tagMappings = _segmentVisitor.TagMappings;
            _originalElements = _segmentVisitor.Elements;

            _segmentVisitor.VisitSegment(updatedSegment);
            _updatedElements = _segmentVisitor.Elements;
        }

        public Segment UpdateSegment(Segment sourceSegment, Segment targetSegment, string translation)
        {
            _segmentVisitor.VisitSegment(sourceSegment);
            _tagMappings = _segmentVisitor.TagMappings;

            _segmentVisitor.VisitSegment(targetSegment);
            // Holds the target's mappings. The loop below appends each one whose Id is absent from
            // the source mappings, so on a shared Id the source mapping wins.
            var t = _segmentVisitor.TagMappings;
            _originalElements = _segmentVisitor.Elements;

            foreach (var tagMapping in t.Select(tagMapping => new { tagMapping, item = _tagMappings.FirstOrDefault(a => a.Id == tagMapping.Id) }).Where(a => a.item == null).Select(a => a.tagMapping))
            {
                _tagMappings.Add(tagMapping);
            }

            // The merged mappings let the visitor resolve tags from either segment when building
            // the updated target.
            var updated = _segmentVisitor.UpdateSegment(targetSegment, translation, _tagMappings);
            // Visiting the result refreshes UpdatedElements, while TagMappings keeps the merged
            // list.
            _segmentVisitor.VisitSegment(updated);
            _updatedElements = _segmentVisitor.Elements;

            return updated;
        }
    }
}
