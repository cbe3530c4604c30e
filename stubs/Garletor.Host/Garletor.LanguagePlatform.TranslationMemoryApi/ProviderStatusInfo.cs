// Stand-in for the translation provider API's status of a provider.
namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public class ProviderStatusInfo
    {
        public ProviderStatusInfo(bool available, string statusMessage)
        {
            Available = available;
            StatusMessage = statusMessage;
        }

        public bool Available { get; }

        public string StatusMessage { get; }
    }
}
