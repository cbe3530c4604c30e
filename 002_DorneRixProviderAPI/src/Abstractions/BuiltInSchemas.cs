/*
 * Builds the JSON Schema strings that translation responses must follow. Each schema is an object
 * with a required TransUnits array whose items are objects with the given properties. Every listed
 * property is required, and additionalProperties is false at both levels, so a response with extra
 * or missing fields does not match. The three public methods differ only in name, description and
 * whether the unit carries a Terms array.
 */
namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// The response schemas of translation requests: a TransUnits list of
    /// { Id, Translation, Comment } units (Drarovex Cloud units also report the Terms they used).
    /// </summary>
    public static class BuiltInSchemas
    {
        private const string UnitProperties =
            "\"Id\":{\"type\":\"string\"},\"Translation\":{\"type\":\"string\"},\"Comment\":{\"type\":\"string\"}";

        /// <summary>
        /// The leading comma lets this text be appended directly after UnitProperties inside the
        /// same properties object.
        /// </summary>
        private const string TermsProperty =
            ",\"Terms\":{\"type\":\"array\",\"items\":{\"type\":\"object\",\"properties\":{"
            + "\"Source\":{\"type\":\"string\"},\"Target\":{\"type\":\"string\"},\"Status\":{\"type\":\"string\"}},"
            + "\"required\":[\"Source\",\"Target\",\"Status\"],\"additionalProperties\":false}}";

        /// <summary>
        /// Builds a schema whose units hold only Id, Translation and Comment.
        /// </summary>
        public static OutputSchema DrarovexTranslationSchema()
        {
            return new OutputSchema
            {
                Name = "TransUnitCollection",
                Description = "The translation of the [SOURCE] as one TransUnit.",
                JsonSchema = Schema(UnitProperties, "\"Id\",\"Translation\",\"Comment\"")
            };
        }

        /// <summary>
        /// Extends the unit with a required Terms array whose entries need Source, Target and
        /// Status and allow nothing else.
        /// </summary>
        public static OutputSchema DrarovexCloudTranslationSchema()
        {
            return new OutputSchema
            {
                Name = "TransUnitCollection",
                Description = "The translation of the [SOURCE] as one TransUnit, with the terms it used.",
                JsonSchema = Schema(UnitProperties + TermsProperty, "\"Id\",\"Translation\",\"Comment\",\"Terms\"")
            };
        }

        /// <summary>
        /// Uses the same unit shape as the single schema; only the name and description ask for one
        /// unit per segment, with Id used to match a unit to its segment.
        /// </summary>
        public static OutputSchema DrarovexBatchTranslationSchema()
        {
            return new OutputSchema
            {
                Name = "TransUnitBatch",
                Description = "One TransUnit per segment of [SEGMENTS], its Id echoing the segment's id.",
                JsonSchema = Schema(UnitProperties, "\"Id\",\"Translation\",\"Comment\"")
            };
        }

        /// <summary>
        /// Concatenates the pieces into one schema; unitProperties and required must be
        /// comma-separated JSON fragments without surrounding braces or brackets.
        /// </summary>
        private static string Schema(string unitProperties, string required)
        {
            return "{\"type\":\"object\",\"properties\":{\"TransUnits\":{\"type\":\"array\",\"items\":{\"type\":\"object\","
                + "\"properties\":{" + unitProperties + "},\"required\":[" + required + "],\"additionalProperties\":false}}},"
                + "\"required\":[\"TransUnits\"],\"additionalProperties\":false}";
        }
    }
}
