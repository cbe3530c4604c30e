namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// A request parameter a model accepts (e.g. temperature): its value type ("number",
    /// "integer", "boolean" or "string"), range and default.
    /// </summary>
    public class ParameterCapability
    {
        public string Type { get; set; }

        public double? Minimum { get; set; }

        public double? Maximum { get; set; }

        public object Default { get; set; }

        public string Description { get; set; }
    }
}
