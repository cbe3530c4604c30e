// Stand-in for the Aspose.Slides save formats that 013 writes.
namespace Aspose.Slides.Export
{
    public enum SaveFormat
    {
        Html,
        Html5
    }
}
