/*
 * Settable object that Newtonsoft.Json fills from the manifest, exposed through IRequiredProduct.
 */
namespace MideLix.Packaging
{
    internal class RequiredProduct : IRequiredProduct 
    {
        public string? Name { get; set; }

        public string? MinVersion { get; set; }

        public string? MaxVersion { get; set; }
    }
}
