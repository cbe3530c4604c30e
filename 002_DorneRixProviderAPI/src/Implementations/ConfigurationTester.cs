/*
 * Maps a stored connection to a descriptor and config, builds an uncached provider and sends one
 * fixed request translating "Hello" from English to German. Every failure, including one raised by
 * the mapping, is returned as a BaseResponse rather than thrown, so callers only need to inspect
 * Successful, ErrorCode and ErrorMessage.
 */
using System;
using System.ClientModel;
using System.Linq;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// Tests a connection with one short live translation, bypassing the cache; a Drarovex Cloud connection first gets
    /// the signed-in session through the caller's applySession, as translation applies it.
    /// </summary>
    public static class ConfigurationTester
    {
        public static async Task<BaseResponse> TestAsync(ModelConnection connection, Action<ProviderConfig> applySession = null)
        {
            if (connection == null)
            {
                return new BaseResponse { ErrorCode = "NoConnection", ErrorMessage = "No connection provided." };
            }

            try
            {
                var (descriptor, config) = ProviderConfigMapper.Map(connection);
                // The session is applied only for the Drarovex Cloud transport and only when a
                // callback was passed. Other transports keep the config as mapped.
                if (descriptor.Transport == Transport.DrarovexCloud) applySession?.Invoke(config);
                var request = new TranslateRequest
                {
                    SourceLanguage = "en-US",
                    TargetLanguage = "de-DE",
                    SourceContent = "Hello",
                    SystemInstructions = "You are a translation assistant. Reply with the translation only.",
                    UserInstructions = "Translate from en-US to de-DE: Hello",
                    OutputContract = new OutputContract { OutputFormat = OutputFormat.Text, Mode = TranslationRequestMode.Translate }
                };

                AIResponse response;
                // A null cache means an earlier cached answer cannot make a broken connection look
                // healthy. The provider is disposed as soon as the reply arrives.
                using (var provider = AIProviderFactory.Create(descriptor, config, null))
                {
                    response = await provider.TranslateAsync(request).ConfigureAwait(false);
                }

                // A null response, null translations or only blank strings all count as no answer
                // and give EmptyResponse.
                bool answered = response?.Translations?.Any(t => !string.IsNullOrWhiteSpace(t)) == true;
                return answered
                    ? new BaseResponse { Successful = true }
                    : new BaseResponse { ErrorCode = "EmptyResponse", ErrorMessage = "The provider returned no text." };
            }
            catch (ClientResultException ex)
            {
                // SDK client errors use the numeric HTTP status as the code, for example "401".
                return new BaseResponse { ErrorCode = ex.Status.ToString(), ErrorMessage = ex.Message };
            }
            catch (Exception ex)
            {
                // Any other exception reports its type name as the code, for example
                // "HttpRequestException" from the Messages client.
                return new BaseResponse { ErrorCode = ex.GetType().Name, ErrorMessage = ex.Message };
            }
        }
    }
}
