// Stand-in for the studio's licensing service. As a licence service's stand-in it finds no licence: nothing is licensed.
namespace Garletor.TranslationStudio.Common.Licensing
{
    public class LicensingService : ILicensingService
    {
        public bool IsLicensed => false;
    }
}
