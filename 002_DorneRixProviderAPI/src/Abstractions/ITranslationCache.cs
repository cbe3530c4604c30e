namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>Stores responses by a fingerprint of the request that produced them.</summary>
    public interface ITranslationCache
    {
        bool TryGet(string key, out AIResponse response);

        void Set(string key, AIResponse response);

        void Clear();
    }
}
