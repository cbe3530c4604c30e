/*
 * Serialises the translate parameters into one compact JSON object by streaming through
 * Utf8JsonWriter into memory and decoding the bytes as UTF-8. The language and source fields are
 * always present, with null written as an empty string. The profile, instructions and schema
 * appear only when they are not blank.
 */
using System.IO;
using System.Text;
using System.Text.Json;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud
{
    /// <summary>
    /// Builds the TCS translate request body. `requestMode` is ALWAYS emitted explicitly from
    /// the caller-supplied value (including Translate) and `outputFormat` is always "Json".
    /// The caller drives the mode from <see cref="TranslateRequest.OutputContract"/>.Mode
    /// (see <see cref="DrarovexCloudProvider"/>).
    /// </summary>
    public static class DrarovexCloudRequestBuilder
    {
        public static string BuildTranslateBody(
            string sourceLanguage,
            string targetLanguage,
            string source,
            string translationProfileId,
            string customInstructions,
            string outputSchema,
            TranslationRequestMode requestMode)
        {
            using (var ms = new MemoryStream())
            {
                // SkipValidation = false makes the writer throw on unbalanced objects or misplaced
                // values, so the start and end calls below must stay paired.
                using (var writer = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = false, SkipValidation = false }))
                {
                    writer.WriteStartObject();

                    writer.WriteString("sourceLanguage", sourceLanguage ?? string.Empty);
                    writer.WriteString("targetLanguage", targetLanguage ?? string.Empty);
                    writer.WriteString("source", source ?? string.Empty);

                    // A whitespace-only ID counts as absent, so the service receives no
                    // translationProfileId rather than a blank one.
                    if (!string.IsNullOrWhiteSpace(translationProfileId))
                    {
                        writer.WriteString("translationProfileId", translationProfileId);
                    }

                    if (!string.IsNullOrWhiteSpace(customInstructions))
                    {
                        writer.WriteString("customInstructions", customInstructions);
                    }

                    // outputDetails is always written. outputSchema is sent as a JSON string
                    // value, not embedded as an object, so its text arrives escaped.
                    writer.WritePropertyName("outputDetails");
                    writer.WriteStartObject();
                    writer.WriteString("outputFormat", "Json");
                    if (!string.IsNullOrWhiteSpace(outputSchema))
                    {
                        writer.WriteString("outputSchema", outputSchema);
                    }
                    writer.WriteEndObject();

                    // Always explicit, always the caller-selected mode.
                    writer.WriteString("requestMode", requestMode.ToString());

                    writer.WriteEndObject();
                }

                // The writer's using block has already ended here, which flushes its buffered
                // output into the stream; reading ms inside that block could give truncated JSON.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
