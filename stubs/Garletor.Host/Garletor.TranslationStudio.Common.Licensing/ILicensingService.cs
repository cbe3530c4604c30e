// Stand-in for the studio's licensing service (the installed licence and what it allows).
namespace Garletor.TranslationStudio.Common.Licensing
{
    public interface ILicensingService
    {
        bool IsLicensed { get; }
    }
}
