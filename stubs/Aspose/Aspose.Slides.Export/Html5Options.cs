// Stand-in for the Aspose.Slides HTML5 save options that 013 sets.
namespace Aspose.Slides.Export
{
    public class Html5Options : ISaveOptions
    {
        public bool AnimateShapes { get; set; }
        public bool AnimateTransitions { get; set; }
    }
}
