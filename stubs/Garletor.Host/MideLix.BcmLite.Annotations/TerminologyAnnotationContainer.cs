// Stand-in for BCM-Lite: text marked as a recognized term.
namespace MideLix.BcmLite.Annotations
{
    public class TerminologyAnnotationContainer : MarkupDataContainer
    {
        public TerminologyAnnotationContainer(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }
}
