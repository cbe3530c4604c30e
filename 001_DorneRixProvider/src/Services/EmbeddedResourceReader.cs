/*
 * Reads a named manifest resource from the assembly that contains this class and returns it as
 * UTF-8 text.
 */
using System.IO;
using System.Reflection;

namespace DorneRix.Provider.Services
{
    public class EmbeddedResourceReader
    {
        private readonly Assembly _assembly;

        public EmbeddedResourceReader()
        {
            // Use the assembly where the resource is embedded
            _assembly = Assembly.GetExecutingAssembly();
        }

        public string ReadResourceAsString(string resourceName)
        {
            using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
            {
                // A wrong resource name yields a null stream, turned here into
                // FileNotFoundException; the default prompt loader catches it and falls back to an
                // empty list.
                if (stream == null)
                    throw new FileNotFoundException($"Embedded resource '{resourceName}' not found.");

                using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
