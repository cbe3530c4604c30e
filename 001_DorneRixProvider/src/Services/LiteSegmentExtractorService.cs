/*
 * Runs a fresh LiteSegmentVisitor over the container's first child and packages the visitor's
 * text, XML and tag flags together with the container's first Segment child.
 */
using DorneRix.Provider.Model;
using MideLix.BcmLite;
using System.Linq;

namespace DorneRix.Provider.Services
{
    public class LiteSegmentExtractorService
    {
        public SegmentExtractionResult Extract(MarkupDataContainer dataContainer, bool includeTags)
        {
            var visitor = new LiteSegmentVisitor();
            // The as-cast yields null when the first child is not a Segment, while the Segment
            // property below takes the first child of type Segment, so the two can refer to
            // different children.
            var segment = dataContainer.Children.FirstOrDefault() as Segment;
            visitor.VisitSegment(segment);

            return new SegmentExtractionResult()
            {
                Segment = dataContainer.Children.OfType<Segment>().FirstOrDefault(),
                Text = visitor.Result,
                Xml = visitor.GetXml(true),
                HasXmlTags = visitor.HasXmlTags,
                HasLockedTags = visitor.HasLockedTags,
                
            };
        }
    }
}
