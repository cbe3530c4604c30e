// Stand-in for the file type framework's certainty of a detected value.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public enum DetectionLevel
    {
        Unknown,
        Likely,
        Certain
    }
}
